/*
 * Fields and tag numbers match ArmyCreateResponse one for one: a CommonArmy sub-message at tag 1,
 * the myCommander varint at 2, a CommonUpdate sub-message at 3 and the freeCount varint at 4. Null
 * or 0 values are not sent.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"ArmyJoinResponse")]
    public class ArmyJoinResponse : IExtensible
    {
        private CommonArmy _army;

        [ProtoMember(1, IsRequired = false, Name = @"army", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonArmy army
        {
            get { return _army; }
            set { _army = value; }
        }

        private int _myCommander;

        [ProtoMember(2, IsRequired = false, Name = @"myCommander", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int myCommander
        {
            get { return _myCommander; }
            set { _myCommander = value; }
        }

        /// <summary>
        /// Written as a length-delimited sub-message with key byte 0x1A. A null value skips it, and
        /// an absent field reads back as null.
        /// </summary>
        private CommonUpdate _commonUpdate;

        [ProtoMember(3, IsRequired = false, Name = @"commonUpdate", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }

        private int _freeCount;

        /// <summary>
        /// The key byte for this varint is 0x20, so a freeCount of 5 goes out as 0x20 0x05.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"freeCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int freeCount
        {
            get { return _freeCount; }
            set { _freeCount = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
