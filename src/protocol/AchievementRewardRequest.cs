using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Claims the reward of one achievement.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AchievementRewardRequest")]
    public class AchievementRewardRequest : IExtensible
    {
        /// <summary>
        /// Zero equals the DefaultValue, so an id of 0 is not written and the receiver cannot tell
        /// it from an unset field.
        /// </summary>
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

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
