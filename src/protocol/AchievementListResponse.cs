using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Reply to AchievementList: every achievement of the player with its progress.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AchievementListResponse")]
    public class AchievementListResponse : IExtensible
    {
        /// <summary>
        /// Get-only and created here, so it is never null; protobuf-net adds decoded entries to
        /// this instance, and an absent field leaves it empty.
        /// </summary>
        private readonly List<CommonAchievement> _list = new List<CommonAchievement>();

        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<CommonAchievement> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
