using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Reply to ChatList; the channel is the one of the request.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ChatListResponse")]
    public class ChatListResponse : IExtensible
    {
        private readonly List<ChatInfo> _chatInfoList = new List<ChatInfo>();

        /// <summary>
        /// Newest first.
        /// </summary>
        [ProtoMember(1, Name = @"chatInfoList", DataFormat = DataFormat.Default)]
        public List<ChatInfo> chatInfoList
        {
            get { return _chatInfoList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
