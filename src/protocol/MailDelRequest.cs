/*
 * Protobuf-net request holding a list of integer mail ids under field 1, plus a store for unknown
 * fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"MailDelRequest")]
    public class MailDelRequest : IExtensible
    {
        /// <summary>
        /// This list is read-only and never null, and deserialization appends to it. It is not
        /// packed, so ids 5 and 7 go out as 08 05 08 07.
        /// </summary>
        private readonly List<int> _mailIdList = new List<int>();

        [ProtoMember(1, Name = @"mailIdList", DataFormat = DataFormat.TwosComplement)]
        public List<int> mailIdList
        {
            get { return _mailIdList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
