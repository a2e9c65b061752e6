/*
 * Holds the reply to ArenaSubRank as a protobuf-net contract with three optional int fields,
 * numbered 1 to 3. A field at its default of 0 is not written, and an absent field reads back as
 * 0, so a player with no standing arrives with rank, score and rankId all 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Reply to ArenaSubRank: the player's own place, score and tier.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArenaSubRankResponse")]
    public class ArenaSubRankResponse : IExtensible
    {
        private int _rank;

        /// <summary>
        /// The placing; 0 when the player is not ranked.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private int _score;

        /// <summary>
        /// Written as a plain varint (TwosComplement), so a negative score takes ten bytes on the
        /// wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        private int _rankId;

        /// <summary>
        /// A key of BaseData.MAxRankBaseMap.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"rankId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rankId
        {
            get { return _rankId; }
            set { _rankId = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Lets protobuf-net keep fields of unknown numbers. The store is created only when
        /// createIfMissing is true, so those fields survive a re-serialize.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
