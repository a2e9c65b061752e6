using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Asks for the player's own standing in one ranking.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArenaSubRankRequest")]
    public class ArenaSubRankRequest : IExtensible
    {
        private RANK_TYPE _rankType;

        /// <summary>
        /// NONE_ is the default and is not written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"rankType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(RANK_TYPE.NONE_)]
        public RANK_TYPE rankType
        {
            get { return _rankType; }
            set { _rankType = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
