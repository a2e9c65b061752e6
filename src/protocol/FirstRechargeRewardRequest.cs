/*
 * Asks for one first-recharge gift by index in a one-field protobuf-net message.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"FirstRechargeRewardRequest")]
    public class FirstRechargeRewardRequest : IExtensible
    {
        /// <summary>
        /// Zero is the default and is not sent, so an index of 0 arrives as an empty request. Note
        /// that CommonFirstRecharge.giftIndex uses 0 to mean no gift claimed.
        /// </summary>
        private int _index;

        /// <summary>
        /// Which first-recharge gift to claim.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
