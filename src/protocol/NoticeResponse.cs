/*
 * A response carrying two repeated fields: CommonNotice entries at tag 1 and CommonNoticeGg
 * entries at tag 2. Each element is written as its own length-delimited record.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"NoticeResponse")]
    public class NoticeResponse : IExtensible
    {
        /// <summary>
        /// Both lists are read-only and created up front, so they are never null. Deserializing
        /// appends into them rather than replacing them.
        /// </summary>
        private readonly List<CommonNotice> _commonNoticeList = new List<CommonNotice>();

        [ProtoMember(1, Name = @"commonNoticeList", DataFormat = DataFormat.Default)]
        public List<CommonNotice> commonNoticeList
        {
            get { return _commonNoticeList; }
        }

        private readonly List<CommonNoticeGg> _commonNoticeGgList = new List<CommonNoticeGg>();

        [ProtoMember(2, Name = @"commonNoticeGgList", DataFormat = DataFormat.Default)]
        public List<CommonNoticeGg> commonNoticeGgList
        {
            get { return _commonNoticeGgList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
