/*
 * A response whose only field is a CommonUpdate sub-message at tag 1. When commonUpdate is null
 * nothing is written and the reader gets null back, so callers must check it before use.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"ExchangeCodeResponse")]
    public class ExchangeCodeResponse : IExtensible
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
