/*
 * Protobuf-net response carrying a list of CommonMail messages under field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"MailListResponse")]
    public class MailListResponse : IExtensible
    {
        /// <summary>
        /// This is never null. Each CommonMail is written as its own length-prefixed field-1 entry,
        /// and an empty list writes nothing, so a reply with no mail and no stored unknown fields
        /// is zero bytes.
        /// </summary>
        private readonly List<CommonMail> _list = new List<CommonMail>();

        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<CommonMail> list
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
