/*
 * Pushed message pairing a player's uid with that player's loading percent, so each receiver can
 * show progress per player.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Loading progress of one player of the battle, pushed to everyone in it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleLoadingResponse")]
    public class BattleLoadingResponse : IExtensible
    {
        /// <summary>
        /// Defaults to string.Empty, matching the empty-string DefaultValue, so an empty uid is
        /// omitted and reads back empty, never null.
        /// </summary>
        private string _uid = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// Same percent value as the request; a 0 percent is not written and reads back as 0.
        /// </summary>
        private int _percent;

        [ProtoMember(2, IsRequired = false, Name = @"percent", DataFormat = DataFormat.TwosComplement)]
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
