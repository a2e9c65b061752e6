/*
 * Reports one skin by id, with a bought flag and a use count, as a protobuf-net message of three
 * optional fields. Each field is omitted when it is zero or false.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"CommonSkin")]
    public class CommonSkin : IExtensible
    {
        private int _SkinId;

        [ProtoMember(1, IsRequired = false, Name = @"SkinId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int SkinId
        {
            get { return _SkinId; }
            set { _SkinId = value; }
        }

        /// <summary>
        /// False is the default, so a bought skin sends field 2 and a skin that is not bought
        /// leaves it off. A reader cannot tell a missing field from false.
        /// </summary>
        private bool _IsBuy;

        [ProtoMember(2, IsRequired = false, Name = @"IsBuy", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool IsBuy
        {
            get { return _IsBuy; }
            set { _IsBuy = value; }
        }

        private int _UseNum;

        /// <summary>
        /// Trial uses left for a skin that is not bought.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"UseNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int UseNum
        {
            get { return _UseNum; }
            set { _UseNum = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
