/*
 * A message with two optional fields: tag 1 carries name as a length-delimited string, and tag 2
 * carries IsUseDiam as a varint bool. Each field is left off the wire when it equals its declared
 * default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"ArmyCreateRequest")]
    public class ArmyCreateRequest : IExtensible
    {
        private string _name = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private bool _IsUseDiam;

        /// <summary>
        /// false matches the DefaultValue, so only true is written, as key byte 0x10 followed by
        /// 0x01.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"IsUseDiam", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool IsUseDiam
        {
            get { return _IsUseDiam; }
            set { _IsUseDiam = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
