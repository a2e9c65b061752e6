/*
 * A response pairing a text string at tag 1 with a hasDirty bool at tag 2. Each is left out when
 * it equals its default, so a reply with empty text and a false hasDirty serializes to zero bytes.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"ChatTextCheckResponse")]
    public class ChatTextCheckResponse : IExtensible
    {
        private string _text = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        private bool _hasDirty;

        /// <summary>
        /// Only true is written, as 0x10 0x01.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"hasDirty", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool hasDirty
        {
            get { return _hasDirty; }
            set { _hasDirty = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
