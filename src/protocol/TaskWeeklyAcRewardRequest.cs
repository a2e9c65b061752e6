/*
 * Protobuf-net request carrying one integer id under field 1, the same wire layout as
 * TaskDailyRewardRequest.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"TaskWeeklyAcRewardRequest")]
    public class TaskWeeklyAcRewardRequest : IExtensible
    {
        /// <summary>
        /// The id is a plain varint, so negative ids cost ten bytes; 0 matches the default and is
        /// left out.
        /// </summary>
        private int _id;

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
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
