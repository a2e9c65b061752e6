/*
 * Request message carrying the new icon text as string field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Sets the guild's icon text.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArmySetIconTextRequest")]
    public class ArmySetIconTextRequest : IExtensible
    {
        /// <summary>
        /// Starts as string.Empty, matching the DefaultValue of an empty string, so unset or empty
        /// text is not written and reads back as empty rather than null.
        /// </summary>
        private string _text = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
