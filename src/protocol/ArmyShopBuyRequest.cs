/*
 * Request message pairing a guild shop item id with a quantity, both varint fields that are
 * omitted when 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Buys from the guild shop.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArmyShopBuyRequest")]
    public class ArmyShopBuyRequest : IExtensible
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
        /// A num of 0 is not sent at all, so the receiver cannot tell it from a missing quantity; a
        /// negative value is written as a ten-byte varint.
        /// </summary>
        private int _num;

        /// <summary>
        /// The quantity.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Unknown fields read from the wire are kept here and written back when the message is
        /// serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
