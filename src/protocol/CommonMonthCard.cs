using System;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Month card state. The client passes it on but reads none of its fields, so it declares
    /// none; whatever the server sends is kept in the extension object.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonMonthCard")]
    public class CommonMonthCard : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
