/*
 * A request sending one string, text, at tag 1 as length-delimited UTF-8. It is omitted when
 * empty, and the initializer keeps the property non-null after a read that finds no tag 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"ChatTextCheckRequest")]
    public class ChatTextCheckRequest : IExtensible
    {
        private string _text = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
