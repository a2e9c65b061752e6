using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// First-recharge state from login and recharge replies.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonFirstRecharge")]
    public class CommonFirstRecharge : IExtensible
    {
        private bool _isFirstRecharge;

        [ProtoMember(1, IsRequired = false, Name = @"isFirstRecharge", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isFirstRecharge
        {
            get { return _isFirstRecharge; }
            set { _isFirstRecharge = value; }
        }

        private int _giftIndex;

        /// <summary>
        /// Index of the claimed first-recharge gift; 0 while none is claimed. The client sets it
        /// itself from the claim it sent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"giftIndex", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int giftIndex
        {
            get { return _giftIndex; }
            set { _giftIndex = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
