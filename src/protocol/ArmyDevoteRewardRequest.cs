/*
 * Request message naming one gift box by id as varint field 1; an id of 0 is not written, and the
 * receiver sees 0 as well.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Claims a guild contribution gift box.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArmyDevoteRewardRequest")]
    public class ArmyDevoteRewardRequest : IExtensible
    {
        private int _id;

        /// <summary>
        /// The gift box id.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Lazily holds fields this class does not declare, so they round-trip unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
