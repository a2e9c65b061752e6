/*
 * Request message holding only the battle id as varint field 1, the same shape as
 * BattleReLoginRequest.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Logs in to the battle server at the start of a battle.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleLoginRequest")]
    public class BattleLoginRequest : IExtensible
    {
        /// <summary>
        /// A battleId of 0 is not written; long holds ids beyond the int range.
        /// </summary>
        private long _battleId;

        [ProtoMember(1, IsRequired = false, Name = @"battleId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
