/*
 * Describes another player on the wire as a flat protobuf-net message: identity, level and avatar
 * values, VIP and rank values, online state, last login time, a do-not-disturb flag and intimacy.
 * The fields are independent and none is derived from another. They are tagged 1 to 11 in
 * declaration order, and the tag numbers, not the property names, must match the other side's
 * schema. Absent fields read back as their declared defaults.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Another player as listed by the friend, recent-contact, chat and block lists.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonFriend")]
    public class CommonFriend : IExtensible
    {
        /// <summary>
        /// Starts as string.Empty, so a message that omits the uid deserializes to an empty string.
        /// An empty uid is not written, because it equals the DefaultValue.
        /// </summary>
        private string _uid = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private string _name = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level;

        [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Held as a long, unlike the int fields around it, so a value wider than 32 bits still
        /// fits. Varint encoding keeps small values short.
        /// </summary>
        private long _headImage;

        [ProtoMember(4, IsRequired = false, Name = @"headImage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long headImage
        {
            get { return _headImage; }
            set { _headImage = value; }
        }

        private int _headBoxId;

        [ProtoMember(5, IsRequired = false, Name = @"headBoxId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int headBoxId
        {
            get { return _headBoxId; }
            set { _headBoxId = value; }
        }

        private int _vipLevel;

        [ProtoMember(6, IsRequired = false, Name = @"vipLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        private int _maxRankId;

        [ProtoMember(7, IsRequired = false, Name = @"maxRankId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxRankId
        {
            get { return _maxRankId; }
            set { _maxRankId = value; }
        }

        /// <summary>
        /// OFFLINE is both the initializer and the DefaultValue, so an offline friend sends no
        /// field 8 and a missing field 8 reads back as OFFLINE. If only one of the two were
        /// changed, a default value would be written, or an absent field would be read as the wrong
        /// status.
        /// </summary>
        private ONLINE_STATUS _onlineStatus = ONLINE_STATUS.OFFLINE;

        [ProtoMember(8, IsRequired = false, Name = @"onlineStatus", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ONLINE_STATUS.OFFLINE)]
        public ONLINE_STATUS onlineStatus
        {
            get { return _onlineStatus; }
            set { _onlineStatus = value; }
        }

        private long _loginUnix;

        /// <summary>
        /// Last login time in unix seconds, shown for offline friends.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"loginUnix", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long loginUnix
        {
            get { return _loginUnix; }
            set { _loginUnix = value; }
        }

        private bool _isDND;

        [ProtoMember(10, IsRequired = false, Name = @"isDND", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isDND
        {
            get { return _isDND; }
            set { _isDND = value; }
        }

        private int _intimacy;

        /// <summary>
        /// Closeness with this friend; FriendVo.getNumOfIntimacy counts the friends at or above a value.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"intimacy", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int intimacy
        {
            get { return _intimacy; }
            set { _intimacy = value; }
        }

        /// <summary>
        /// protobuf-net fills this with any fields the class does not declare, so a message
        /// carrying newer fields keeps them when the object is serialized again.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
