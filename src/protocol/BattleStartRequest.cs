/*
 * Request message entering a battle: the battle id, whether it is a friend battle, and the chosen
 * hero and skin ids. Every field is skipped at its default, so a request with only battleId set
 * sends a single field.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Enters the battle with the player's hero and skin.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleStartRequest")]
    public class BattleStartRequest : IExtensible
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
        /// False is not written; a missing field reads back as false.
        /// </summary>
        private bool _isBattleWithFriend;

        [ProtoMember(2, IsRequired = false, Name = @"isBattleWithFriend", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isBattleWithFriend
        {
            get { return _isBattleWithFriend; }
            set { _isBattleWithFriend = value; }
        }

        /// <summary>
        /// heroId and skinId are separate varints; a 0 for either is not sent and cannot be told
        /// apart from an unset choice.
        /// </summary>
        private int _heroId;

        [ProtoMember(3, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }

        private int _skinId;

        [ProtoMember(4, IsRequired = false, Name = @"skinId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skinId
        {
            get { return _skinId; }
            set { _skinId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
