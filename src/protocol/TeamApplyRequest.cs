/*
 * Protobuf-net request with four optional fields: a uid string, a long team id, a BATTLE_TYPE and
 * a TEAM_TYPE. Each field is omitted on write while it equals its default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"TeamApplyRequest")]
    public class TeamApplyRequest : IExtensible
    {
        private string _byApplyUid = string.Empty;

        /// <summary>
        /// The player asked to join the team.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"byApplyUid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string byApplyUid
        {
            get { return _byApplyUid; }
            set { _byApplyUid = value; }
        }

        /// <summary>
        /// The team id is a long sent as an unsigned varint; team id 0 is the default and is not
        /// written.
        /// </summary>
        private long _teamId;

        [ProtoMember(2, IsRequired = false, Name = @"teamId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }

        /// <summary>
        /// ALL is both the initializer and the DefaultValue, so ALL is never put on the wire and
        /// the reader falls back to ALL.
        /// </summary>
        private BATTLE_TYPE _battleType = BATTLE_TYPE.ALL;

        [ProtoMember(3, IsRequired = false, Name = @"battleType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(BATTLE_TYPE.ALL)]
        public BATTLE_TYPE battleType
        {
            get { return _battleType; }
            set { _battleType = value; }
        }

        /// <summary>
        /// The field numbers differ from TeamByApplyResponse, where teamId is field 1 and the
        /// battle and team types are fields 7 and 8. Bytes of one type therefore cannot be read as
        /// the other; copy values between them by name.
        /// </summary>
        private TEAM_TYPE _teamType = TEAM_TYPE.NORMAL__;

        [ProtoMember(4, IsRequired = false, Name = @"teamType", DataFormat = DataFormat.TwosComplement)]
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
