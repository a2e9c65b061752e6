using System;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Reply to MonthCardBuy. The client reads no field of it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MonthCardBuyResponse")]
    public class MonthCardBuyResponse : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
