/*
 * Declares protobuf-net contracts for achievement messages: a reward claim by level id and its
 * reply carrying a CommonUpdate, a list request by uid and its reply with achievement and level
 * lists plus player level, count and rank, a level entry with its reward state, and a one-field
 * MarkSetResponse. The numbers in each ProtoMember attribute are the wire tags matched against the
 * other side, so changing or reusing one breaks compatibility, while renaming a property does not.
 * Every class implements IExtensible, keeping unrecognised fields in a per-instance extension
 * object so they survive a read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace protocol
{
    //设置默认（这个玩意默认是不显示的）
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarkSetResponse")]
    public class MarkSetResponse : global::ProtoBuf.IExtensible
    {
        private int _key;
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative key costs ten bytes. With
        /// IsRequired false and DefaultValue 0, a key of 0 is not written and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// Holds this instance's unknown fields; copying properties to another instance does not
        /// carry them over.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net reaches the extension store through this method;
        /// Extensible.GetExtensionObject creates the store only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// 成就等级领取奖励
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AchievementLevelAwardRequest")]
    public class AchievementLevelAwardRequest : global::ProtoBuf.IExtensible
    {
        private int _achievementlevId;
        /// <summary>
        /// An id of 0 equals the default and is omitted from the wire, so the receiver sees no
        /// field at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"achievementlevId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int achievementlevId
        {
            get { return _achievementlevId; }
            set { _achievementlevId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    //回复（这里只有增加的）
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AchievementLevelAwardResponse")]
    public class AchievementLevelAwardResponse : global::ProtoBuf.IExtensible
    {
        private CommonUpdate _commonUpdate = null;
        /// <summary>
        /// Tag 4 is the only mapped field, so any other tag that arrives goes to the extension
        /// object. A null commonUpdate is not written, and an absent one reads back as null, so
        /// readers must check it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"commonUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    //成就
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchievementLevelListRequest")]
    public class AchievementLevelListRequest : global::ProtoBuf.IExtensible
    {
        private string _uid = string.Empty;
        /// <summary>
        /// An empty uid matches DefaultValue("") and is omitted; the initializer keeps uid non-null
        /// when it is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    //返回成就自身列表
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchievementLevelListResponse")]
    public class AchievementLevelListResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated fields are get-only lists created with the object, so they are never null.
        /// protobuf-net fills them by adding to the existing list, so deserializing into an
        /// instance that already holds items appends rather than replaces.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CommonAchievement> __commonAchievement = new global::System.Collections.Generic.List<CommonAchievement>();
        [global::ProtoBuf.ProtoMember(1, Name=@"commonAchievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CommonAchievement> commonAchievement
        {
            get { return __commonAchievement; }
        }
  
        /// <summary>
        /// Entries keep the order in which they appear on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CommonAchievementLevel> __commonAchievementLevel = new global::System.Collections.Generic.List<CommonAchievementLevel>();
        [global::ProtoBuf.ProtoMember(2, Name=@"commonAchievementLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CommonAchievementLevel> commonAchievementLevel
        {
            get { return __commonAchievementLevel; }
        }
  
        /// <summary>
        /// playerLevel, count and rank use tags 3 to 5 and are each omitted when 0, so a real zero
        /// and a missing value read back the same.
        /// </summary>
        private int _playerLevel = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerLevel
        {
            get { return _playerLevel; }
            set { _playerLevel = value; }
        }
        private int _count = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private int _rank = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    //成就等级
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CommonAchievementLevel")]
    public class CommonAchievementLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Only tags 1 and 3 are declared, so a tag 2 value from the peer lands in the extension
        /// object instead of a property.
        /// </summary>
        private int _achievementLevelId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"achievementLevelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int achievementLevelId
        {
            get { return _achievementLevelId; }
            set { _achievementLevelId = value; }
        }

        /// <summary>
        /// The meaning of each number is not defined in this class; 0 is the default and is left
        /// off the wire.
        /// </summary>
        private int _rewardState = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rewardState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rewardState
        {
            get { return _rewardState; }
            set { _rewardState = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
