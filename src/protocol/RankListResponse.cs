/*
 * Protobuf-net response pairing a list of CommonArenaRank rows in field 1 with one optional
 * CommonArenaRank for the player in field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"RankListResponse")]
    public class RankListResponse : IExtensible
    {
        /// <summary>
        /// This list is read-only and never null. Rows keep the order they arrive in, since each is
        /// written as its own field-1 entry.
        /// </summary>
        private readonly List<CommonArenaRank> _rankList = new List<CommonArenaRank>();

        [ProtoMember(1, Name = @"rankList", DataFormat = DataFormat.Default)]
        public List<CommonArenaRank> rankList
        {
            get { return _rankList; }
        }

        /// <summary>
        /// Callers must null-check this field: it stays null both when it is never set and when
        /// field 2 is missing from the bytes.
        /// </summary>
        private CommonArenaRank _myRankInfo;

        /// <summary>
        /// The player's own row; null when the player is not ranked.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"myRankInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonArenaRank myRankInfo
        {
            get { return _myRankInfo; }
            set { _myRankInfo = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
