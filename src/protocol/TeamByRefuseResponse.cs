/*
 * Protobuf-net message carrying one refuseName string under field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Pushed to the inviter when the invited player refuses.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TeamByRefuseResponse")]
    public class TeamByRefuseResponse : IExtensible
    {
        /// <summary>
        /// The name is empty by default and is then not written. A name of three ASCII letters
        /// encodes as 0A 03 followed by the three letter bytes.
        /// </summary>
        private string _refuseName = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"refuseName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string refuseName
        {
            get { return _refuseName; }
            set { _refuseName = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
