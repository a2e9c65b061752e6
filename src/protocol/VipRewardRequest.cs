/*
 * Asks for a VIP level's reward as a protocol buffer message, with the level as field 1 and
 * isNormalGift as field 2. Each is left off the wire when it holds its default of 0 or false.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"VipRewardRequest")]
    public class VipRewardRequest : IExtensible
    {
        private int _vipLevel;

        [ProtoMember(1, IsRequired = false, Name = @"vipLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        private bool _isNormalGift;

        [ProtoMember(2, IsRequired = false, Name = @"isNormalGift", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isNormalGift
        {
            get { return _isNormalGift; }
            set { _isNormalGift = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Holds fields read from the wire that this contract does not declare; the store is
        /// created only when createIfMissing asks for it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
