using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Push of the battle's status: loading, begun or ended, with the players' state.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleStatusResponse")]
    public class BattleStatusResponse : IExtensible
    {
        private readonly List<BattleUser> _userList = new List<BattleUser>();

        [ProtoMember(1, Name = @"userList", DataFormat = DataFormat.Default)]
        public List<BattleUser> userList
        {
            get { return _userList; }
        }

        private BATTLE_STATUS _status;

        /// <summary>
        /// LOADING is the default and is not written.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(BATTLE_STATUS.LOADING)]
        public BATTLE_STATUS status
        {
            get { return _status; }
            set { _status = value; }
        }

        private int _duration;

        /// <summary>
        /// Battle length in seconds, sent with BEGIN.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"duration", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        private long _startTime;

        /// <summary>
        /// Start time of the battle, sent with BEGIN.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"startTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
