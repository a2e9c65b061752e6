using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"ArmyJoinRequest")]
    public class ArmyJoinRequest : IExtensible
    {
        private int _armyId;

        /// <summary>
        /// An int, matching CommonArmy.id. An armyId of 0 is not sent and reaches the server as a
        /// missing field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"armyId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int armyId
        {
            get { return _armyId; }
            set { _armyId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
