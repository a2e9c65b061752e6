using System;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Reply to MonthCardInfo. The client reads no field of it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MonthCardInfoResponse")]
    public class MonthCardInfoResponse : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
