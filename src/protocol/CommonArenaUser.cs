/*
 * Holds the player's best ranked tier and score as two optional varint fields, each omitted when
 * 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// The player's ranked-mode standing.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonArenaUser")]
    public class CommonArenaUser : IExtensible
    {
        /// <summary>
        /// The ProtoMember Name keeps the capital M, but the encoding uses field number 1, so
        /// renaming the property does not change the bytes.
        /// </summary>
        private int _MaxRankId;

        /// <summary>
        /// A key of BaseData.MAxRankBaseMap.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"MaxRankId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int MaxRankId
        {
            get { return _MaxRankId; }
            set { _MaxRankId = value; }
        }

        /// <summary>
        /// A score of 0 is the default and is not written, so the message may carry only MaxRankId.
        /// </summary>
        private int _MaxRankScore;

        [ProtoMember(2, IsRequired = false, Name = @"MaxRankScore", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int MaxRankScore
        {
            get { return _MaxRankScore; }
            set { _MaxRankScore = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
