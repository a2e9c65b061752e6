/*
 * Pushed message carrying a chat channel and one ChatInfo entry.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Push of one new chat message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ChatAsynResponse")]
    public class ChatAsynResponse : IExtensible
    {
        /// <summary>
        /// Enum values go out as varints of their underlying numbers, so renumbering CHAT_Type
        /// members changes what receivers decode.
        /// </summary>
        private CHAT_Type _chatType;

        /// <summary>
        /// The channel; WORLD is the default and is not written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"chatType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(CHAT_Type.WORLD)]
        public CHAT_Type chatType
        {
            get { return _chatType; }
            set { _chatType = value; }
        }

        /// <summary>
        /// Embedded message field 2; it stays null when absent, so handlers need to check it before
        /// use.
        /// </summary>
        private ChatInfo _chatInfo;

        [ProtoMember(2, IsRequired = false, Name = @"chatInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ChatInfo chatInfo
        {
            get { return _chatInfo; }
            set { _chatInfo = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Lazily created store for fields this class does not declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
