/*
 * Returns a single int state after the registration request. Zero is the default and is not
 * written, so a zero state arrives as an empty message.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"FCMSetResponse")]
    public class FCMSetResponse : IExtensible
    {
        /// <summary>
        /// Sent as a plain int rather than as CmEnum, so a reader casts it, and an unlisted value
        /// keeps its number after the cast.
        /// </summary>
        private int _cm;

        /// <summary>
        /// The player's new anti-addiction state, as a CmEnum value.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"cm", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cm
        {
            get { return _cm; }
            set { _cm = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
