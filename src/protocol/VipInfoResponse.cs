using System;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Reply to VipInfo. The client reads no field of it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"VipInfoResponse")]
    public class VipInfoResponse : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
