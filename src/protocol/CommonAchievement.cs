/*
 * Reports one achievement's state: which table row it is, how far the player has got, and whether
 * its reward has been taken. Zero progress, a zero id and an unclaimed reward are all omitted on
 * the wire, so a fresh achievement may arrive as an almost empty message.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// One achievement of the player.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonAchievement")]
    public class CommonAchievement : IExtensible
    {
        private int _achievementId;

        /// <summary>
        /// A key of BaseData.AchievementBaseMap.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"achievementId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int achievementId
        {
            get { return _achievementId; }
            set { _achievementId = value; }
        }

        /// <summary>
        /// Compare it with the GoalNum of the row found by achievementId to tell whether the goal
        /// is met, e.g. 3 of 10 is not yet.
        /// </summary>
        private int _goalNum;

        /// <summary>
        /// The player's progress toward the table's GoalNum.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"goalNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int goalNum
        {
            get { return _goalNum; }
            set { _goalNum = value; }
        }

        /// <summary>
        /// false is the default and is not written.
        /// </summary>
        private bool _rewardState;

        /// <summary>
        /// True once the reward is claimed.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"rewardState", DataFormat = DataFormat.Default)]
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
