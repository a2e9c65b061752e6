using System;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Reply to VipReward. The client reads no field of it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"VipRewardResponse")]
    public class VipRewardResponse : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
