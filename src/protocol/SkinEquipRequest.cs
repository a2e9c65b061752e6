/*
 * A request sending one skinId int at tag 1 as a plain varint under key byte 0x08. A skinId of 0
 * is not written and cannot be told apart from an absent one.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"SkinEquipRequest")]
    public class SkinEquipRequest : IExtensible
    {
        private int _skinId;

        [ProtoMember(1, IsRequired = false, Name = @"skinId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skinId
        {
            get { return _skinId; }
            set { _skinId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
