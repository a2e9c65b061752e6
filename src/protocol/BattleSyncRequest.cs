/*
 * Request message batching one player's BattleMsg entries under a battle id; several messages
 * share one send, with field 2 repeated once per message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// One player's battle messages, relayed by the battle server in the next frame.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleSyncRequest")]
    public class BattleSyncRequest : IExtensible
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
        /// Pre-created and read-only, so callers add messages to it; an empty list writes no field
        /// 2 at all, only the battle id.
        /// </summary>
        private readonly List<BattleMsg> _msgs = new List<BattleMsg>();

        [ProtoMember(2, Name = @"msgs", DataFormat = DataFormat.Default)]
        public List<BattleMsg> msgs
        {
            get { return _msgs; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
