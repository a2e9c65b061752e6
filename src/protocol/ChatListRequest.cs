/*
 * Asks for one channel's message range. chatType picks the channel, privateUid names the partner
 * on PRIVATE, and start and end bound the ids. Each field is left off the wire when it equals its
 * DefaultValue.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Asks for a channel's recent messages, ids start to end.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ChatListRequest")]
    public class ChatListRequest : IExtensible
    {
        /// <summary>
        /// Written as the enum's number; a value equal to CHAT_Type.WORLD is omitted.
        /// </summary>
        private CHAT_Type _chatType;

        [ProtoMember(1, IsRequired = false, Name = @"chatType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(CHAT_Type.WORLD)]
        public CHAT_Type chatType
        {
            get { return _chatType; }
            set { _chatType = value; }
        }

        private string _privateUid = string.Empty;

        /// <summary>
        /// The partner, for PRIVATE only.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"privateUid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string privateUid
        {
            get { return _privateUid; }
            set { _privateUid = value; }
        }

        /// <summary>
        /// start and end are plain ints whose default is 0, and 0 is not written. For example, a
        /// request with start 0 and end 20 sends field 4 but no field 3.
        /// </summary>
        private int _start;

        [ProtoMember(3, IsRequired = false, Name = @"start", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int start
        {
            get { return _start; }
            set { _start = value; }
        }

        private int _end;

        [ProtoMember(4, IsRequired = false, Name = @"end", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int end
        {
            get { return _end; }
            set { _end = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
