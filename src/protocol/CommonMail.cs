/*
 * Carries one mail as a protobuf-net message: id, title, sender text, body, attached reward items
 * and a read flag. The rewards reuse CommonItem, so an attachment has the same type, id and count
 * fields as any other item.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"CommonMail")]
    public class CommonMail : IExtensible
    {
        private int _id;

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _title = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _from = string.Empty;

        [ProtoMember(3, IsRequired = false, Name = @"from", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string from
        {
            get { return _from; }
            set { _from = value; }
        }

        private string _content = string.Empty;

        [ProtoMember(4, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// The list is readonly and has only a getter, so protobuf-net adds each received reward to
        /// the existing list instead of replacing it. Deserializing into an object that already
        /// holds rewards therefore appends to them. An empty list writes nothing for field 5.
        /// </summary>
        private readonly List<CommonItem> _Rewards = new List<CommonItem>();

        [ProtoMember(5, Name = @"Rewards", DataFormat = DataFormat.Default)]
        public List<CommonItem> Rewards
        {
            get { return _Rewards; }
        }

        /// <summary>
        /// False is the default, so an unread mail sends no field 6.
        /// </summary>
        private bool _isRead;

        [ProtoMember(6, IsRequired = false, Name = @"isRead", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isRead
        {
            get { return _isRead; }
            set { _isRead = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
