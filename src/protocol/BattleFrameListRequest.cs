/*
 * Request message describing one page of missed battle frames: which battle, the first frame id
 * wanted and the page size. All three are varint fields omitted when 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Asks the battle server for missed frames, from startFrameId on, at most limit of them.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleFrameListRequest")]
    public class BattleFrameListRequest : IExtensible
    {
        private long _battleId;

        [ProtoMember(1, IsRequired = false, Name = @"battleId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }

        /// <summary>
        /// A startFrameId of 0 is not written and reads back as 0, so asking from frame 0 and
        /// leaving it unset produce the same bytes.
        /// </summary>
        private int _startFrameId;

        [ProtoMember(2, IsRequired = false, Name = @"startFrameId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int startFrameId
        {
            get { return _startFrameId; }
            set { _startFrameId = value; }
        }

        /// <summary>
        /// Not sent when 0; any meaning of a zero or negative limit rests with the receiver.
        /// </summary>
        private int _limit;

        [ProtoMember(3, IsRequired = false, Name = @"limit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int limit
        {
            get { return _limit; }
            set { _limit = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
