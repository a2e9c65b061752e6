using System;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// One guild shop entry of a refresh. The client reads none of its fields; they are kept in the
    /// extension data.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonArmyShop")]
    public class CommonArmyShop : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
