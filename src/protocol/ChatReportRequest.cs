/*
 * Names the player to report by uid as the only declared field. An empty uid equals the default
 * and is left off the wire.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Reports a player.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ChatReportRequest")]
    public class ChatReportRequest : IExtensible
    {
        private string _reportUid = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"reportUid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string reportUid
        {
            get { return _reportUid; }
            set { _reportUid = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Any undeclared fields received are held in extensionObject and written back on
        /// re-serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
