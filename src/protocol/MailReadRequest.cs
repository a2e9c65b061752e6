/*
 * Protobuf-net request carrying a single integer mail id under field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"MailReadRequest")]
    public class MailReadRequest : IExtensible
    {
        /// <summary>
        /// The id is written as a plain varint. A value of 0 equals the default and is omitted, 300
        /// encodes as 08 AC 02, and a negative id takes ten varint bytes.
        /// </summary>
        private int _mailId;

        [ProtoMember(1, IsRequired = false, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mailId
        {
            get { return _mailId; }
            set { _mailId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
