/*
 * Protobuf-net request with four optional fields: a RANK_TYPE, an integer sub-type, and two
 * integer ranks named as a start and an end. Every field is a plain varint and is omitted while it
 * equals its default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"RankListRequest")]
    public class RankListRequest : IExtensible
    {
        /// <summary>
        /// NONE_ both initializes the field and is its DefaultValue. Sending NONE_ writes nothing,
        /// and the reader still lands on NONE_; other values go out as the enum's underlying
        /// number.
        /// </summary>
        private RANK_TYPE _rankType = RANK_TYPE.NONE_;

        [ProtoMember(1, IsRequired = false, Name = @"rankType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(RANK_TYPE.NONE_)]
        public RANK_TYPE rankType
        {
            get { return _rankType; }
            set { _rankType = value; }
        }

        private int _rankSubType;

        [ProtoMember(2, IsRequired = false, Name = @"rankSubType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rankSubType
        {
            get { return _rankSubType; }
            set { _rankSubType = value; }
        }

        /// <summary>
        /// startRank and endRank are sent as given, with no ordering or sign enforced here. For
        /// example, startRank 1 and endRank 50 add the bytes 18 01 20 32.
        /// </summary>
        private int _startRank;

        [ProtoMember(3, IsRequired = false, Name = @"startRank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int startRank
        {
            get { return _startRank; }
            set { _startRank = value; }
        }

        private int _endRank;

        [ProtoMember(4, IsRequired = false, Name = @"endRank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int endRank
        {
            get { return _endRank; }
            set { _endRank = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
