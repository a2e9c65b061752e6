/*
 * Request message carrying only the activity id, written as varint field 1 and omitted when it is
 * 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Asks for the reward rows of one activity.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActionConditionListRequest")]
    public class ActionConditionListRequest : IExtensible
    {
        private int _actId;

        /// <summary>
        /// TwosComplement writes a plain varint, so a negative actId would take ten bytes rather
        /// than fail.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"actId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int actId
        {
            get { return _actId; }
            set { _actId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
