/*
 * A response holding a repeated CommonArmy field at tag 1. Each army is written as its own entry,
 * and an empty list writes nothing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"ArmySearchResponse")]
    public class ArmySearchResponse : IExtensible
    {
        /// <summary>
        /// Has no setter, so reading appends into this list, and reusing an instance keeps its
        /// earlier entries.
        /// </summary>
        private readonly List<CommonArmy> _armyList = new List<CommonArmy>();

        [ProtoMember(1, Name = @"armyList", DataFormat = DataFormat.Default)]
        public List<CommonArmy> armyList
        {
            get { return _armyList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
