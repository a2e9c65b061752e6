/*
 * Protobuf-net message with eight optional fields numbered 1 to 8: a long team id, a uid, a name,
 * a long head image value, an integer head box id and vip level, and a BATTLE_TYPE and TEAM_TYPE.
 * Every field is omitted on write while it equals its default. A reader missing a field keeps the
 * initial value, which matches the DefaultValue for each field.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Pushed to a player invited to a team: the team, the inviting player and the battle and
    /// team type to play.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TeamByApplyResponse")]
    public class TeamByApplyResponse : IExtensible
    {
        /// <summary>
        /// teamId is field 1 here but field 2 in TeamApplyRequest, so values must be carried
        /// between the two types in code, not by reusing bytes.
        /// </summary>
        private long _teamId;

        [ProtoMember(1, IsRequired = false, Name = @"teamId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }

        /// <summary>
        /// Both strings start empty, so uid and name are not null after construction or
        /// deserialization unless code assigns null.
        /// </summary>
        private string _uid = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"uid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private string _name = string.Empty;

        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Unlike headBoxId and vipLevel, this is a long, so values beyond the int range fit. It
        /// still goes out as an unsigned varint, taking ten bytes when negative.
        /// </summary>
        private long _headImage;

        [ProtoMember(4, IsRequired = false, Name = @"headImage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long headImage
        {
            get { return _headImage; }
            set { _headImage = value; }
        }

        private int _headBoxId;

        [ProtoMember(5, IsRequired = false, Name = @"headBoxId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int headBoxId
        {
            get { return _headBoxId; }
            set { _headBoxId = value; }
        }

        private int _vipLevel;

        [ProtoMember(6, IsRequired = false, Name = @"vipLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        /// <summary>
        /// Both enums default to the same values as in TeamApplyRequest, ALL and NORMAL__, and
        /// those values are never written.
        /// </summary>
        private BATTLE_TYPE _battleType = BATTLE_TYPE.ALL;

        [ProtoMember(7, IsRequired = false, Name = @"battleType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(BATTLE_TYPE.ALL)]
        public BATTLE_TYPE battleType
        {
            get { return _battleType; }
            set { _battleType = value; }
        }

        private TEAM_TYPE _teamType = TEAM_TYPE.NORMAL__;

        [ProtoMember(8, IsRequired = false, Name = @"teamType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(TEAM_TYPE.NORMAL__)]
        public TEAM_TYPE teamType
        {
            get { return _teamType; }
            set { _teamType = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
