/*
 * Reports one daily task's progress and claim flag, keyed by task id. The message carries no goal
 * value, so a reader compares num with a goal kept outside this message to know whether the task
 * is done.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"CommonTaskDaily")]
    public class CommonTaskDaily : IExtensible
    {
        private int _id;

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Zero progress is the default and is not sent, so a task with no progress can arrive with
        /// only its id.
        /// </summary>
        private int _num;

        /// <summary>
        /// Progress towards the task's goal.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// Held apart from num, so progress and claim state are read separately.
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
