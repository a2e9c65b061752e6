/*
 * A message describing one army, nested in the army create, join and search responses. It holds
 * nine optional fields at tags 1 to 9: the ints id, limitRankId, num and icon as plain varints,
 * and the strings name, commanderName, notice, commanderUid and iconText as length-delimited
 * values. Each field equal to 0 or "" is left out, so a default instance serializes to nothing.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"CommonArmy")]
    public class CommonArmy : IExtensible
    {
        /// <summary>
        /// The key byte is 0x08, so an id of 1 goes out as 0x08 0x01. An id of 0 is not sent, which
        /// means 0 cannot be told apart from no id.
        /// </summary>
        private int _id;

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _commanderName = string.Empty;

        /// <summary>
        /// The key byte is 0x1A. Because of the initializer, an army read without tag 3 reports ""
        /// rather than null.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"commanderName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string commanderName
        {
            get { return _commanderName; }
            set { _commanderName = value; }
        }

        private int _limitRankId;

        [ProtoMember(4, IsRequired = false, Name = @"limitRankId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int limitRankId
        {
            get { return _limitRankId; }
            set { _limitRankId = value; }
        }

        private int _num;

        [ProtoMember(5, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private string _notice = string.Empty;

        [ProtoMember(6, IsRequired = false, Name = @"notice", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }

        private string _commanderUid = string.Empty;

        [ProtoMember(7, IsRequired = false, Name = @"commanderUid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string commanderUid
        {
            get { return _commanderUid; }
            set { _commanderUid = value; }
        }

        /// <summary>
        /// With TwosComplement, a negative icon takes ten bytes, while values 0 to 127 take one
        /// byte after the key 0x40.
        /// </summary>
        private int _icon;

        [ProtoMember(8, IsRequired = false, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private string _iconText = string.Empty;

        [ProtoMember(9, IsRequired = false, Name = @"iconText", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string iconText
        {
            get { return _iconText; }
            set { _iconText = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Unknown tags, such as any field number above 9, are kept here and written back out when
        /// the object is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
