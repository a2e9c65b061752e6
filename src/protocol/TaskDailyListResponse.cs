/*
 * Protobuf-net response pairing a list of CommonTaskDaily messages in field 1 with one optional
 * CommonTaskWeeklyAc message in field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"TaskDailyListResponse")]
    public class TaskDailyListResponse : IExtensible
    {
        /// <summary>
        /// This list is never null. Entries keep their arrival order, each as its own
        /// length-prefixed field-1 entry.
        /// </summary>
        private readonly List<CommonTaskDaily> _list = new List<CommonTaskDaily>();

        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<CommonTaskDaily> list
        {
            get { return _list; }
        }

        /// <summary>
        /// This field is independent of the list: it can be null while the list has entries, and
        /// the reverse, so readers check it separately.
        /// </summary>
        private CommonTaskWeeklyAc _taskWeeklyAc;

        [ProtoMember(2, IsRequired = false, Name = @"taskWeeklyAc", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonTaskWeeklyAc taskWeeklyAc
        {
            get { return _taskWeeklyAc; }
            set { _taskWeeklyAc = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
