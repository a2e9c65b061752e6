/*
 * A request carrying searchName as a length-delimited string at tag 1. For example, "ab" is sent
 * as 0x0A 0x02 followed by its two UTF-8 bytes, while an empty string sends nothing.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"ArmySearchRequest")]
    public class ArmySearchRequest : IExtensible
    {
        private string _searchName = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"searchName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string searchName
        {
            get { return _searchName; }
            set { _searchName = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
