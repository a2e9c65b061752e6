/*
 * Carries one player uid as the request body for blocking. protobuf-net writes it as field 1 and
 * leaves it out when it equals the empty-string default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Blocks a player's chat.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ChatBlackListAddRequest")]
    public class ChatBlackListAddRequest : IExtensible
    {
        private string _blackUid = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"blackUid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string blackUid
        {
            get { return _blackUid; }
            set { _blackUid = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Fields read from the wire that this class does not declare are kept here, so
        /// re-serializing the message writes them back.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
