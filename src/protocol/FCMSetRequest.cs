/*
 * Sends a real name and an ID card number as two optional strings under tags 1 and 2. An empty
 * string is the default and is not written.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Anti-addiction registration: real name and ID card number.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FCMSetRequest")]
    public class FCMSetRequest : IExtensible
    {
        private string _trueName = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"trueName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string trueName
        {
            get { return _trueName; }
            set { _trueName = value; }
        }

        /// <summary>
        /// A string rather than a number, so letters and leading zeros in the card number are kept
        /// as typed.
        /// </summary>
        private string _idCard = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"idCard", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string idCard
        {
            get { return _idCard; }
            set { _idCard = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
