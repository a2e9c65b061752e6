/*
 * Carries a refusal of a player's application to a team as a protocol buffer message, with the
 * applicant's uid as field 1 and the team id as field 2.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"TeamRefuseRequest")]
    public class TeamRefuseRequest : IExtensible
    {
        /// <summary>
        /// Starts empty, which matches the declared default, so an unset uid is not written and
        /// reads back as empty.
        /// </summary>
        private string _applyUid = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"applyUid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string applyUid
        {
            get { return _applyUid; }
            set { _applyUid = value; }
        }

        private long _teamId;

        [ProtoMember(2, IsRequired = false, Name = @"teamId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
