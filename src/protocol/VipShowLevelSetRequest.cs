/*
 * Sets the VIP level the player shows, as a protocol buffer message that holds that level as field
 * 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"VipShowLevelSetRequest")]
    public class VipShowLevelSetRequest : IExtensible
    {
        private int _vipShowLevel;

        /// <summary>
        /// A negative level takes ten bytes as a two's-complement varint, and 0 is not written at
        /// all.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"vipShowLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipShowLevel
        {
            get { return _vipShowLevel; }
            set { _vipShowLevel = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
