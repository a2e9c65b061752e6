/*
 * Protobuf-net response carrying a list of CommonDayReward messages under field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"SignListResponse")]
    public class SignListResponse : IExtensible
    {
        /// <summary>
        /// This list is never null and is filled by appending on read. An empty list writes no
        /// bytes, so a reader cannot tell an empty list from a missing one.
        /// </summary>
        private readonly List<CommonDayReward> _signRewardList = new List<CommonDayReward>();

        /// <summary>
        /// One entry per sign-in day, in day order.
        /// </summary>
        [ProtoMember(1, Name = @"signRewardList", DataFormat = DataFormat.Default)]
        public List<CommonDayReward> signRewardList
        {
            get { return _signRewardList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
