/*
 * A message pairing a NOTICE_KEY enum at tag 1 with a bool state at tag 2, used as the element of
 * NoticeResponse's first list. A key equal to NOTICE_KEY.MAIL or a false state is not written.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"CommonNotice")]
    public class CommonNotice : IExtensible
    {
        /// <summary>
        /// Read as a varint and mapped onto NOTICE_KEY by its number.
        /// </summary>
        private NOTICE_KEY _noticeKey;

        [ProtoMember(1, IsRequired = false, Name = @"noticeKey", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(NOTICE_KEY.MAIL)]
        public NOTICE_KEY noticeKey
        {
            get { return _noticeKey; }
            set { _noticeKey = value; }
        }

        private bool _state;

        /// <summary>
        /// true goes out as 0x10 0x01.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool state
        {
            get { return _state; }
            set { _state = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
