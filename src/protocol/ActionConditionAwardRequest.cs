/*
 * Request message that protobuf-net serializes to claim one activity reward row, identified by the
 * actId and subId pair. Each id is written as field 1 or 2 only when nonzero, so a zero id is
 * simply absent and reads back as zero on the receiving side.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Claims one reward row of an activity.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActionConditionAwardRequest")]
    public class ActionConditionAwardRequest : IExtensible
    {
        private int _actId;

        /// <summary>
        /// Field numbers 1 and 2 are the wire identity of these values; renumbering them breaks
        /// reading by the other side.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"actId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int actId
        {
            get { return _actId; }
            set { _actId = value; }
        }

        private int _subId;

        /// <summary>
        /// Together with actId names one reward row.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"subId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int subId
        {
            get { return _subId; }
            set { _subId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
