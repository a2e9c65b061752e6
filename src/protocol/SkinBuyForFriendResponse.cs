/*
 * Protobuf-net response holding one optional CommonUpdate under field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"SkinBuyForFriendResponse")]
    public class SkinBuyForFriendResponse : IExtensible
    {
        /// <summary>
        /// This is null unless set; when present, it is written length-prefixed after tag byte 0A.
        /// A reply without it deserializes with this field still null.
        /// </summary>
        private CommonUpdate _commonUpdate;

        [ProtoMember(1, IsRequired = false, Name = @"commonUpdate", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
