using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Reply to ChatSend.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ChatSendResponse")]
    public class ChatSendResponse : IExtensible
    {
        private CommonUpdate _commonUpdate;

        /// <summary>
        /// The cost of a horn message; null when nothing changed.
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
