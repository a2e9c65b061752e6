/*
 * Protobuf-net request with four optional fields: an integer skin id, a friend uid string, a text
 * string, and an ITEM_TYPE named as the cost item. Each field is skipped on write while it equals
 * its default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Same layout as DecorSkinBuyForFriendRequest.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SkinBuyForFriendRequest")]
    public class SkinBuyForFriendRequest : IExtensible
    {
        /// <summary>
        /// The skin id is a plain varint under tag 08. A skin id of 0 cannot be told apart from an
        /// unset one on the wire.
        /// </summary>
        private int _skinId;

        [ProtoMember(1, IsRequired = false, Name = @"skinId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skinId
        {
            get { return _skinId; }
            set { _skinId = value; }
        }

        private string _friendUid = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"friendUid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string friendUid
        {
            get { return _friendUid; }
            set { _friendUid = value; }
        }

        /// <summary>
        /// The text is sent as UTF-8 with a length prefix after tag 1A; nothing here limits its
        /// length.
        /// </summary>
        private string _text = string.Empty;

        [ProtoMember(3, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// NONE is both the initial value and the DefaultValue. Sending NONE writes nothing, and
        /// the reader still gets NONE.
        /// </summary>
        private ITEM_TYPE _costItemType = ITEM_TYPE.NONE;

        [ProtoMember(4, IsRequired = false, Name = @"costItemType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ITEM_TYPE.NONE)]
        public ITEM_TYPE costItemType
        {
            get { return _costItemType; }
            set { _costItemType = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
