/*
 * A message for one army member, carrying the identity strings uid and name, int stats, two long
 * fields (headImage and lastLogoutUnix) and an ONLINE_STATUS enum. Tags run from 1 to 4 and then
 * from 6 to 12; no property uses tag 5, so a field 5 received on the wire is held by the extension
 * object. All numeric fields use plain varints, and each field is omitted when it equals its
 * DefaultValue.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"CommonArmyUser")]
    public class CommonArmyUser : IExtensible
    {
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

        private int _commander;

        [ProtoMember(3, IsRequired = false, Name = @"commander", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int commander
        {
            get { return _commander; }
            set { _commander = value; }
        }

        private int _level;

        [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// This is tag 6, not 5: the key byte is 0x30, and a weekDevoteValue of 150 goes out as
        /// 0x30 0x96 0x01.
        /// </summary>
        private int _weekDevoteValue;

        [ProtoMember(6, IsRequired = false, Name = @"weekDevoteValue", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weekDevoteValue
        {
            get { return _weekDevoteValue; }
            set { _weekDevoteValue = value; }
        }

        private int _allDevoteValue;

        [ProtoMember(7, IsRequired = false, Name = @"allDevoteValue", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int allDevoteValue
        {
            get { return _allDevoteValue; }
            set { _allDevoteValue = value; }
        }

        /// <summary>
        /// A long varint takes up to ten bytes, so the full 64-bit range fits. A value of 0 is the
        /// default and is not sent.
        /// </summary>
        private long _headImage;

        [ProtoMember(8, IsRequired = false, Name = @"headImage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long headImage
        {
            get { return _headImage; }
            set { _headImage = value; }
        }

        private int _headBoxId;

        [ProtoMember(9, IsRequired = false, Name = @"headBoxId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int headBoxId
        {
            get { return _headBoxId; }
            set { _headBoxId = value; }
        }

        private int _vipLevel;

        [ProtoMember(10, IsRequired = false, Name = @"vipLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        /// <summary>
        /// Uses the same long encoding as headImage, at tag 11. A 0 is dropped and reads back as 0.
        /// </summary>
        private long _lastLogoutUnix;

        [ProtoMember(11, IsRequired = false, Name = @"lastLogoutUnix", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long lastLogoutUnix
        {
            get { return _lastLogoutUnix; }
            set { _lastLogoutUnix = value; }
        }

        /// <summary>
        /// The enum is written as the varint of its underlying number. A value equal to
        /// ONLINE_STATUS.OFFLINE matches the DefaultValue and is not sent, so the reader keeps the
        /// field's own initial value.
        /// </summary>
        private ONLINE_STATUS _onlineStatus;

        [ProtoMember(12, IsRequired = false, Name = @"onlineStatus", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ONLINE_STATUS.OFFLINE)]
        public ONLINE_STATUS onlineStatus
        {
            get { return _onlineStatus; }
            set { _onlineStatus = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Creates the holder on demand when createIfMissing is true. With false, it returns the
        /// current holder, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
