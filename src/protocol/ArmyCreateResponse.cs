/*
 * A response that nests a CommonArmy and a CommonUpdate as sub-messages and carries two plain
 * ints, myCommander and freeCount. Fields equal to null or 0 are not written, and absent fields
 * read back as null or 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"ArmyCreateResponse")]
    public class ArmyCreateResponse : IExtensible
    {
        /// <summary>
        /// Stays null when tag 1 is absent, so readers must check army before touching its members.
        /// </summary>
        private CommonArmy _army;

        [ProtoMember(1, IsRequired = false, Name = @"army", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonArmy army
        {
            get { return _army; }
            set { _army = value; }
        }

        private int _myCommander;

        /// <summary>
        /// TwosComplement gives a plain varint: 300 becomes bytes 0xAC 0x02, while any negative
        /// value takes ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"myCommander", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int myCommander
        {
            get { return _myCommander; }
            set { _myCommander = value; }
        }

        private CommonUpdate _commonUpdate;

        [ProtoMember(3, IsRequired = false, Name = @"commonUpdate", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }

        private int _freeCount;

        [ProtoMember(4, IsRequired = false, Name = @"freeCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int freeCount
        {
            get { return _freeCount; }
            set { _freeCount = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Unknown tags read from the wire are kept in extensionObject, which is created here when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
