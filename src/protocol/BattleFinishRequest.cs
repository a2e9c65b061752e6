/*
 * Request message the client uses to report a battle's end: the battle id, two flags and the
 * per-player records. Flags are omitted when false and the id when 0, so whatever is left unset
 * arrives as the type's default.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Final battle result sent by the client.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleFinishRequest")]
    public class BattleFinishRequest : IExtensible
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
        /// Sent only when true; a false value and a missing field look the same to the receiver.
        /// </summary>
        private bool _isAllFinish;

        /// <summary>
        /// Whether everyone else has already submitted.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"isAllFinish", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isAllFinish
        {
            get { return _isAllFinish; }
            set { _isAllFinish = value; }
        }

        /// <summary>
        /// Repeated field 3; add one BattleRecordUser per player before serializing, since the
        /// property has no setter to replace the list.
        /// </summary>
        private readonly List<BattleRecordUser> _battleRecordUserList = new List<BattleRecordUser>();

        /// <summary>
        /// Each player's battle record.
        /// </summary>
        [ProtoMember(3, Name = @"battleRecordUserList", DataFormat = DataFormat.Default)]
        public List<BattleRecordUser> battleRecordUserList
        {
            get { return _battleRecordUserList; }
        }

        /// <summary>
        /// Like isAllFinish, written only when true and read back as false when absent.
        /// </summary>
        private bool _needSendMail;

        [ProtoMember(4, IsRequired = false, Name = @"needSendMail", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool needSendMail
        {
            get { return _needSendMail; }
            set { _needSendMail = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
