/*
 * Holds the blocked players as repeated field 1 of CommonFriend entries. An empty list writes
 * nothing, and reading appends into the list made at construction.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Reply to ChatBlackList: the blocked players.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ChatBlackListResponse")]
    public class ChatBlackListResponse : IExtensible
    {
        /// <summary>
        /// Readonly and get-only, so callers fill or clear this list but cannot replace it.
        /// </summary>
        private readonly List<CommonFriend> _list = new List<CommonFriend>();

        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<CommonFriend> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
