using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Claim state of one weekly activity chest in CommonTaskWeeklyAc.list.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonTaskWeeklyAcReward")]
    public class CommonTaskWeeklyAcReward : IExtensible
    {
        private int _id;

        /// <summary>
        /// The chest id, as sent in TaskWeeklyAcRewardRequest.id.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private bool _rewardState;

        /// <summary>
        /// True once the chest is claimed.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"rewardState", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool rewardState
        {
            get { return _rewardState; }
            set { _rewardState = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
