/*
 * A request carrying one 64-bit headImageId at tag 1 as a plain varint, so any long fits in at
 * most ten bytes. An id of 0 is not sent and reads back as 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"HeadImageBuyRequest")]
    public class HeadImageBuyRequest : IExtensible
    {
        private long _headImageId;

        [ProtoMember(1, IsRequired = false, Name = @"headImageId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long headImageId
        {
            get { return _headImageId; }
            set { _headImageId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
