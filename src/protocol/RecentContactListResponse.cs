/*
 * Wraps the recent-contacts reply as a protobuf-net contract whose only declared field is a
 * repeated CommonFriend list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Players met recently, for the friend panel's recent tab; same shape as FriendListResponse.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RecentContactListResponse")]
    public class RecentContactListResponse : IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net adds decoded entries to it;
        /// an empty reply leaves it empty, never null.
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
