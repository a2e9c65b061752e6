/*
 * A message used as the element of NoticeResponse's second list, carrying an int id at tag 1 and a
 * text string at tag 2. A zero id or empty text is left out.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"CommonNoticeGg")]
    public class CommonNoticeGg : IExtensible
    {
        private int _id;

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The key byte is 0x12, so a 3-byte UTF-8 text goes out as 0x12 0x03 followed by those
        /// bytes.
        /// </summary>
        private string _text = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
