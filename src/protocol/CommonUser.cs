/*
 * Carries the player's own profile as a flat protobuf-net message: name, level and experience,
 * four separate currency counters, the head image and frame values, and the VIP level. Each field
 * is optional and independent; a zero or empty value is left off the wire and reads back as zero
 * or empty. CommonUserLevel carries level and exp under tags 1 and 2, while here they are tags 2
 * and 3, so the two messages are not interchangeable on the wire.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// The player's own profile and currencies, from the login reply; item updates change the
    /// currencies in place.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonUser")]
    public class CommonUser : IExtensible
    {
        private string _name = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level;

        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _exp;

        [ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        /// <summary>
        /// The currencies are 32-bit ints, so a balance above int.MaxValue (2,147,483,647) cannot
        /// be held. Keep that range in mind when changing them in place.
        /// </summary>
        private int _coin;

        [ProtoMember(4, IsRequired = false, Name = @"coin", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int coin
        {
            get { return _coin; }
            set { _coin = value; }
        }

        private int _gold;

        [ProtoMember(5, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        private int _diam;

        [ProtoMember(6, IsRequired = false, Name = @"diam", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int diam
        {
            get { return _diam; }
            set { _diam = value; }
        }

        private int _spar;

        [ProtoMember(7, IsRequired = false, Name = @"spar", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int spar
        {
            get { return _spar; }
            set { _spar = value; }
        }

        /// <summary>
        /// A long, matching CommonFriend.headImage, so the value can be copied between the two
        /// without narrowing.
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

        /// <summary>
        /// This is tag 10 here but tag 6 in CommonFriend. Tag numbers belong to each message, so a
        /// shared name does not mean a shared wire position.
        /// </summary>
        private int _vipLevel;

        [ProtoMember(10, IsRequired = false, Name = @"vipLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
