/*
 * Pairs a guild shop item id with how many of it the player has bought. Both are optional varint
 * ints omitted at 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// How many of one guild shop item the player has bought.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonArmyShopItem")]
    public class CommonArmyShopItem : IExtensible
    {
        private int _id;

        /// <summary>
        /// A key of BaseData.ArmyShopBaseMap.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The count bought. 0 is not written, so an item never bought may arrive with only field
        /// 1, or with no fields at all.
        /// </summary>
        private int _num;

        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// Keeps fields not declared here.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
