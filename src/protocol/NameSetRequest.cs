/*
 * Protobuf-net request carrying one name string under field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"NameSetRequest")]
    public class NameSetRequest : IExtensible
    {
        /// <summary>
        /// The name is written as UTF-8 bytes with a length prefix after tag 0A, and the empty
        /// default is skipped. The initializer and the DefaultValue must stay equal, or an omitted
        /// name reads back differently.
        /// </summary>
        private string _name = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
