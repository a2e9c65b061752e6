/*
 * Protobuf-net request carrying one uid string under field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"SeasonInfoRequest")]
    public class SeasonInfoRequest : IExtensible
    {
        /// <summary>
        /// An empty uid is not serialized, so the message body is then zero bytes. A reader left
        /// without field 1 keeps the empty initial value.
        /// </summary>
        private string _uid = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
