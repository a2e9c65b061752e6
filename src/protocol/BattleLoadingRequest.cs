/*
 * Request message with the player's loading percent as varint field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Uploads the player's loading progress.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleLoadingRequest")]
    public class BattleLoadingRequest : IExtensible
    {
        /// <summary>
        /// The 0 to 100 range is not enforced here: 0 is not written, and any other int is
        /// serialized as set, so 150 goes out as 150.
        /// </summary>
        private int _percent;

        /// <summary>
        /// 0 to 100.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"percent", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int percent
        {
            get { return _percent; }
            set { _percent = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
