/*
 * A response with one repeated CommonHero field at tag 1. The list is created with the object, has
 * no setter and is appended to on read, so an empty reply yields an empty list, not null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"SkinEquipResponse")]
    public class SkinEquipResponse : IExtensible
    {
        private readonly List<CommonHero> _heroListUpdate = new List<CommonHero>();

        [ProtoMember(1, Name = @"heroListUpdate", DataFormat = DataFormat.Default)]
        public List<CommonHero> heroListUpdate
        {
            get { return _heroListUpdate; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
