/*
 * A response with a single CommonUpdate sub-message at tag 1, written under key byte 0x0A as a
 * length prefix followed by the nested bytes. A null commonUpdate is skipped and arrives as null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"HeadImageBuyResponse")]
    public class HeadImageBuyResponse : IExtensible
    {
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
