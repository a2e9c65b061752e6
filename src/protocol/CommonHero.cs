/*
 * Pairs a hero id with the skin it wears in a two-field protobuf-net message. Both are optional
 * ints: a zero value is left off the wire and reads back as zero.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// An owned hero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonHero")]
    public class CommonHero : IExtensible
    {
        private int _HeroId;

        [ProtoMember(1, IsRequired = false, Name = @"HeroId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int HeroId
        {
            get { return _HeroId; }
            set { _HeroId = value; }
        }

        /// <summary>
        /// Zero is the default, so a hero whose SkinId is 0 sends only field 1.
        /// </summary>
        private int _SkinId;

        /// <summary>
        /// The skin the hero wears.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"SkinId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int SkinId
        {
            get { return _SkinId; }
            set { _SkinId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
