using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Reply to ArmyShopBuy.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArmyShopBuyResponse")]
    public class ArmyShopBuyResponse : IExtensible
    {
        private CommonUpdate _commonUpdate;

        /// <summary>
        /// The bought items and the cost; null when the reply carries none.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"commonUpdate", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }

        private readonly List<CommonArmyShopItem> _list = new List<CommonArmyShopItem>();

        /// <summary>
        /// The new bought counts of the items changed.
        /// </summary>
        [ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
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
