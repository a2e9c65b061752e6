/*
 * Carries a request to join a team as a protocol buffer message, with the team id as field 1 and
 * the client version as field 2. protobuf-net reads and writes it through these attributes.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"TeamJoinRequest")]
    public class TeamJoinRequest : IExtensible
    {
        private long _teamId;

        /// <summary>
        /// Written as a plain varint; 0 equals the declared default, so it is left off the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"teamId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }

        private string _clientVersion = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"clientVersion", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string clientVersion
        {
            get { return _clientVersion; }
            set { _clientVersion = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
