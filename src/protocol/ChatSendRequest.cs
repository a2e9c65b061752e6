/*
 * Carries one outgoing message: the channel, the text, a partner uid for private chat, the horn
 * kind and a flag for server-wide delivery. Fields equal to their DefaultValue are omitted. So
 * when chatType and hornType hold WORLD and NORMAL and isSendToAll is false, only the text is
 * sent.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Sends a chat message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ChatSendRequest")]
    public class ChatSendRequest : IExtensible
    {
        private CHAT_Type _chatType;

        [ProtoMember(1, IsRequired = false, Name = @"chatType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(CHAT_Type.WORLD)]
        public CHAT_Type chatType
        {
            get { return _chatType; }
            set { _chatType = value; }
        }

        /// <summary>
        /// Length-prefixed UTF-8. An empty text is not written, so the receiver reads it back as an
        /// empty string.
        /// </summary>
        private string _text = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        private string _privateUid = string.Empty;

        /// <summary>
        /// The partner, for PRIVATE only.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"privateUid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string privateUid
        {
            get { return _privateUid; }
            set { _privateUid = value; }
        }

        /// <summary>
        /// Compared with HORN_Type.NORMAL on write, so only another horn kind puts field 4 on the
        /// wire.
        /// </summary>
        private HORN_Type _hornType;

        [ProtoMember(4, IsRequired = false, Name = @"hornType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(HORN_Type.NORMAL)]
        public HORN_Type hornType
        {
            get { return _hornType; }
            set { _hornType = value; }
        }

        /// <summary>
        /// A bool varint whose default, false, is left out, so only true adds field 5 to the
        /// message.
        /// </summary>
        private bool _isSendToAll;

        /// <summary>
        /// Whether the message goes to the whole server.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"isSendToAll", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isSendToAll
        {
            get { return _isSendToAll; }
            set { _isSendToAll = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
