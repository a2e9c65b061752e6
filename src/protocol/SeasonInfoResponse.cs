/*
 * Protobuf-net response with sixteen optional fields, numbered 1 to 16 in declaration order. They
 * hold a season id and end value, a show flag, rank and score figures and fight counters, followed
 * by two CommonItem rewards, each with its own integer targets. Every scalar is omitted on write
 * while it equals its default, so an all-default reply is zero bytes apart from any stored unknown
 * fields. The field numbers are the wire contract: renumbering breaks decoding by any peer that
 * uses the current numbers.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Ranked season of one player: rank, season statistics and the two season rewards.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SeasonInfoResponse")]
    public class SeasonInfoResponse : IExtensible
    {
        private int _seasonId;

        [ProtoMember(1, IsRequired = false, Name = @"seasonId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int seasonId
        {
            get { return _seasonId; }
            set { _seasonId = value; }
        }

        /// <summary>
        /// This long is sent as an unsigned varint. A value of 1,000,000,000 takes five bytes after
        /// tag 10, while any negative value takes ten.
        /// </summary>
        private long _seasonEndUnix;

        [ProtoMember(2, IsRequired = false, Name = @"seasonEndUnix", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long seasonEndUnix
        {
            get { return _seasonEndUnix; }
            set { _seasonEndUnix = value; }
        }

        /// <summary>
        /// False is the default and is never written; true goes out as the two bytes 18 01.
        /// </summary>
        private bool _seasonEndIsShow;

        [ProtoMember(3, IsRequired = false, Name = @"seasonEndIsShow", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool seasonEndIsShow
        {
            get { return _seasonEndIsShow; }
            set { _seasonEndIsShow = value; }
        }

        /// <summary>
        /// curMaxRankId and the score pair below are independent fields. Nothing in this class
        /// derives one from another or compares the current score with the target.
        /// </summary>
        private int _curMaxRankId;

        [ProtoMember(4, IsRequired = false, Name = @"curMaxRankId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curMaxRankId
        {
            get { return _curMaxRankId; }
            set { _curMaxRankId = value; }
        }

        private int _curMaxRankScore;

        [ProtoMember(5, IsRequired = false, Name = @"curMaxRankScore", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curMaxRankScore
        {
            get { return _curMaxRankScore; }
            set { _curMaxRankScore = value; }
        }

        private int _targetMaxRankScore;

        [ProtoMember(6, IsRequired = false, Name = @"targetMaxRankScore", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int targetMaxRankScore
        {
            get { return _targetMaxRankScore; }
            set { _targetMaxRankScore = value; }
        }

        /// <summary>
        /// The three season counters are sent as given; no relation such as wins being at most
        /// fights is enforced here.
        /// </summary>
        private int _seasonFightNum;

        [ProtoMember(7, IsRequired = false, Name = @"seasonFightNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int seasonFightNum
        {
            get { return _seasonFightNum; }
            set { _seasonFightNum = value; }
        }

        private int _seasonWinNum;

        [ProtoMember(8, IsRequired = false, Name = @"seasonWinNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int seasonWinNum
        {
            get { return _seasonWinNum; }
            set { _seasonWinNum = value; }
        }

        private int _seasonMaxMultiWinNum;

        [ProtoMember(9, IsRequired = false, Name = @"seasonMaxMultiWinNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int seasonMaxMultiWinNum
        {
            get { return _seasonMaxMultiWinNum; }
            set { _seasonMaxMultiWinNum = value; }
        }

        /// <summary>
        /// This is null unless set. When present, it is a length-prefixed CommonItem after tag byte
        /// 52, which is field 10 with wire type 2.
        /// </summary>
        private CommonItem _award1;

        /// <summary>
        /// First season reward, earned by rank score and wins.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"award1", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonItem award1
        {
            get { return _award1; }
            set { _award1 = value; }
        }

        /// <summary>
        /// Fields 11 to 14 form two current/target pairs for award1. They are kept apart from
        /// curMaxRankScore and targetMaxRankScore in fields 5 and 6, even though both pairs are
        /// named as scores.
        /// </summary>
        private int _award1CurMaxRankScore;

        [ProtoMember(11, IsRequired = false, Name = @"award1CurMaxRankScore", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int award1CurMaxRankScore
        {
            get { return _award1CurMaxRankScore; }
            set { _award1CurMaxRankScore = value; }
        }

        private int _award1TargetMaxRankScore;

        [ProtoMember(12, IsRequired = false, Name = @"award1TargetMaxRankScore", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int award1TargetMaxRankScore
        {
            get { return _award1TargetMaxRankScore; }
            set { _award1TargetMaxRankScore = value; }
        }

        private int _award1CurWinNum;

        [ProtoMember(13, IsRequired = false, Name = @"award1CurWinNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int award1CurWinNum
        {
            get { return _award1CurWinNum; }
            set { _award1CurWinNum = value; }
        }

        private int _award1TargetWinNum;

        [ProtoMember(14, IsRequired = false, Name = @"award1TargetWinNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int award1TargetWinNum
        {
            get { return _award1TargetWinNum; }
            set { _award1TargetWinNum = value; }
        }

        /// <summary>
        /// Tag byte 7A, field 15 with wire type 2, is the last tag that fits in one byte. Null
        /// means the field is absent.
        /// </summary>
        private CommonItem _award2;

        /// <summary>
        /// Second season reward, earned by reaching award2TargetMaxRankId.
        /// </summary>
        [ProtoMember(15, IsRequired = false, Name = @"award2", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonItem award2
        {
            get { return _award2; }
            set { _award2 = value; }
        }

        /// <summary>
        /// Field 16 needs a two-byte tag, 80 01, so a value of 3 encodes as 80 01 03.
        /// </summary>
        private int _award2TargetMaxRankId;

        [ProtoMember(16, IsRequired = false, Name = @"award2TargetMaxRankId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int award2TargetMaxRankId
        {
            get { return _award2TargetMaxRankId; }
            set { _award2TargetMaxRankId = value; }
        }

        /// <summary>
        /// This holds fields from the bytes that this class does not declare, so extra fields from
        /// a sender survive re-serialization.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
