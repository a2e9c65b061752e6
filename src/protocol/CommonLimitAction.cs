/*
 * Describes one limited-time event: its id, start and end values, a sort key, a condition id,
 * display name and description, a tag and a red-point flag. The class holds the values as received
 * and derives nothing from them. Every field is optional, so an omitted one reads as zero, false
 * or an empty string.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// One limited-time event of the activity list.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonLimitAction")]
    public class CommonLimitAction : IExtensible
    {
        private int _actId;

        [ProtoMember(1, IsRequired = false, Name = @"actId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int actId
        {
            get { return _actId; }
            set { _actId = value; }
        }

        /// <summary>
        /// Held as a long, so a time value past the 32-bit range still fits. endUnix minus
        /// startUnix gives the event's length in the same unit; for example, 4600 − 1000 = 3600.
        /// </summary>
        private long _startUnix;

        [ProtoMember(2, IsRequired = false, Name = @"startUnix", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long startUnix
        {
            get { return _startUnix; }
            set { _startUnix = value; }
        }

        private long _endUnix;

        [ProtoMember(3, IsRequired = false, Name = @"endUnix", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long endUnix
        {
            get { return _endUnix; }
            set { _endUnix = value; }
        }

        /// <summary>
        /// An ordering value supplied by the server. The class applies no order itself, so whatever
        /// sorts the event list reads it from here.
        /// </summary>
        private int _sort;

        [ProtoMember(4, IsRequired = false, Name = @"sort", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sort
        {
            get { return _sort; }
            set { _sort = value; }
        }

        /// <summary>
        /// Held as an id rather than an embedded message. The condition itself is not part of this
        /// message.
        /// </summary>
        private int _conditionId;

        [ProtoMember(5, IsRequired = false, Name = @"conditionId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int conditionId
        {
            get { return _conditionId; }
            set { _conditionId = value; }
        }

        private string _name = string.Empty;

        [ProtoMember(6, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _desc = string.Empty;

        [ProtoMember(7, IsRequired = false, Name = @"desc", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        private int _tag;

        [ProtoMember(8, IsRequired = false, Name = @"tag", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// False is the default, so only events with the flag set carry field 9.
        /// </summary>
        private bool _redPoint;

        [ProtoMember(9, IsRequired = false, Name = @"redPoint", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool redPoint
        {
            get { return _redPoint; }
            set { _redPoint = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
