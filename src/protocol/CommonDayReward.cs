/*
 * Carries one day's entry of a sign-in calendar between client and server as a protobuf-net
 * contract: a day number, a claim state and the reward item. Each field is optional, so a value
 * equal to its declared default is not written, and an absent field reads back as that default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// One day of the sign-in calendar.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonDayReward")]
    public class CommonDayReward : IExtensible
    {
        private int _day;

        /// <summary>
        /// 1-based.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }

        /// <summary>
        /// The default is 0, so a day that can be claimed today sends no field 2 at all. Under
        /// TwosComplement, the value -1 is written as a ten-byte varint.
        /// </summary>
        private int _state;

        /// <summary>
        /// 0 can be claimed today, 1 claimed, -1 not yet.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        private CommonItem _item;

        [ProtoMember(3, IsRequired = false, Name = @"item", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonItem item
        {
            get { return _item; }
            set { _item = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
