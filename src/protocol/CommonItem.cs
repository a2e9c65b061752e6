/*
 * Describes one item stack on the wire and, for an item that was converted, the type, id and count
 * it had before. The Before fields mirror the first three under tags 5 to 7, so a reader compares
 * the two groups to show what became what. Ext carries a per-type extra value. All fields are
 * optional and are omitted when equal to their defaults.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// One item stack: a type, an id within that type and a count.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonItem")]
    public class CommonItem : IExtensible
    {
        /// <summary>
        /// NONE is both the initializer and the DefaultValue, so a message that omits field 1 reads
        /// back as NONE and an item of type NONE never writes field 1. Keep the two in step.
        /// </summary>
        private ITEM_TYPE _ItemType = ITEM_TYPE.NONE;

        [ProtoMember(1, IsRequired = false, Name = @"ItemType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ITEM_TYPE.NONE)]
        public ITEM_TYPE ItemType
        {
            get { return _ItemType; }
            set { _ItemType = value; }
        }

        private int _ItemId;

        [ProtoMember(2, IsRequired = false, Name = @"ItemId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }

        private int _ItemNum;

        [ProtoMember(3, IsRequired = false, Name = @"ItemNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ItemNum
        {
            get { return _ItemNum; }
            set { _ItemNum = value; }
        }

        /// <summary>
        /// A long whose meaning depends on ItemType, so code reading it must check the type first.
        /// Zero is omitted on the wire.
        /// </summary>
        private long _Ext;

        /// <summary>
        /// Extra value by type: trial uses left for SKIN_TEST, nonzero for an equipped DECOR_SKIN.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"Ext", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long Ext
        {
            get { return _Ext; }
            set { _Ext = value; }
        }

        /// <summary>
        /// With the NONE default, an item that was not converted sends none of tags 5 to 7,
        /// provided BeforeItemId and BeforeItemNum are also zero.
        /// </summary>
        private ITEM_TYPE _BeforeItemType = ITEM_TYPE.NONE;

        /// <summary>
        /// The item this one was converted from (for example a duplicate reward); NONE when it
        /// was not converted.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"BeforeItemType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ITEM_TYPE.NONE)]
        public ITEM_TYPE BeforeItemType
        {
            get { return _BeforeItemType; }
            set { _BeforeItemType = value; }
        }

        private int _BeforeItemId;

        [ProtoMember(6, IsRequired = false, Name = @"BeforeItemId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int BeforeItemId
        {
            get { return _BeforeItemId; }
            set { _BeforeItemId = value; }
        }

        private int _BeforeItemNum;

        [ProtoMember(7, IsRequired = false, Name = @"BeforeItemNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int BeforeItemNum
        {
            get { return _BeforeItemNum; }
            set { _BeforeItemNum = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
