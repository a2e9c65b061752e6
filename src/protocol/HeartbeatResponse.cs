/*
 * A response holding one long, now, at tag 1 as a plain varint. A now of 0 is omitted, so an empty
 * heartbeat message deserializes with now equal to 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"HeartbeatResponse")]
    public class HeartbeatResponse : IExtensible
    {
        private long _now;

        [ProtoMember(1, IsRequired = false, Name = @"now", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long now
        {
            get { return _now; }
            set { _now = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
