/*
 * A request holding a single long id at tag 1 as a plain varint. For example, id 300 is sent as
 * 0x08 0xAC 0x02, and id 0 sends nothing.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"HeadImageChangeRequest")]
    public class HeadImageChangeRequest : IExtensible
    {
        private long _id;

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
