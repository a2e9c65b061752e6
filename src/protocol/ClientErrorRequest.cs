/*
 * A request with a single code string at tag 1. An empty code is not written and reads back as
 * empty, and any unrecognised tags from the sender are held by the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"ClientErrorRequest")]
    public class ClientErrorRequest : IExtensible
    {
        private string _code = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
