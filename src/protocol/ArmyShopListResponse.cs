using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Reply to ArmyShopList: how many of each guild shop item the player has bought.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArmyShopListResponse")]
    public class ArmyShopListResponse : IExtensible
    {
        private readonly List<CommonArmyShopItem> _list = new List<CommonArmyShopItem>();

        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<CommonArmyShopItem> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
