/*
 * A request carrying a single headBoxId int at tag 1 as a plain varint. A value of 0 is the
 * default and is omitted, and a negative id costs ten bytes on the wire.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"HeadBoxChangeRequest")]
    public class HeadBoxChangeRequest : IExtensible
    {
        private int _headBoxId;

        [ProtoMember(1, IsRequired = false, Name = @"headBoxId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int headBoxId
        {
            get { return _headBoxId; }
            set { _headBoxId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
