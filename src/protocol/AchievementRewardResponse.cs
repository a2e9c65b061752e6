using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Reply to AchievementReward.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AchievementRewardResponse")]
    public class AchievementRewardResponse : IExtensible
    {
        private CommonUpdate _commonUpdate;

        /// <summary>
        /// The granted items; null when the reply carries none, so check it before use.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"commonUpdate", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
