using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Opens a guild red packet.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArmyRedGetRequest")]
    public class ArmyRedGetRequest : IExtensible
    {
        private int _id;

        /// <summary>
        /// The red packet id, ChatInfo.id of its chat entry.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
