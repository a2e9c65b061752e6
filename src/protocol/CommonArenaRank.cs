/*
 * Carries one entry of a ranking list: position, player name, level, uid, name-frame id, and two
 * values whose meaning depends on the ranking. Each field is optional and left off when it equals
 * its default, so rows with zero values cost fewer bytes.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// One row of a ranking.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonArenaRank")]
    public class CommonArenaRank : IExtensible
    {
        /// <summary>
        /// An int position whose default, 0, is not written, so a row at rank 0 cannot be told from
        /// one without a rank.
        /// </summary>
        private int _rank;

        [ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private string _name = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level;

        [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _value1;

        /// <summary>
        /// The ranked value, e.g. the score.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"value1", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int value1
        {
            get { return _value1; }
            set { _value1 = value; }
        }

        /// <summary>
        /// Look it up in MAxRankBaseMap only when the list is a MAXSCORE ranking. As with value1, 0
        /// is omitted on the wire.
        /// </summary>
        private int _value2;

        /// <summary>
        /// For MAXSCORE a key of BaseData.MAxRankBaseMap, otherwise a second value.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"value2", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int value2
        {
            get { return _value2; }
            set { _value2 = value; }
        }

        /// <summary>
        /// An int id sent as a varint; 0 is not written.
        /// </summary>
        private int _nameBox;

        [ProtoMember(6, IsRequired = false, Name = @"nameBox", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int nameBox
        {
            get { return _nameBox; }
            set { _nameBox = value; }
        }

        /// <summary>
        /// Field 7 is length-prefixed UTF-8. An empty uid is left out and reads back as an empty
        /// string.
        /// </summary>
        private string _uid = string.Empty;

        [ProtoMember(7, IsRequired = false, Name = @"uid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// Keeps unknown fields, so a forwarded row loses none of them.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
