/*
 * A request holding one code string at tag 1, sent length-delimited. An empty code writes no
 * bytes, and when read into this class it stays empty, not null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"ExchangeCodeRequest")]
    public class ExchangeCodeRequest : IExtensible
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
