/*
 * Reply message for a guild shop refresh, carrying the shop entries, an optional cost update and
 * the refresh time. Each is an independent field, so the list may be empty, the update null and
 * the time 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Reply to ArmyShopRefresh.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArmyShopRefreshResponse")]
    public class ArmyShopRefreshResponse : IExtensible
    {
        /// <summary>
        /// Repeated field 1; never null, and empty when the reply lists no shop entries.
        /// </summary>
        private readonly List<CommonArmyShop> _list = new List<CommonArmyShop>();

        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<CommonArmyShop> list
        {
            get { return _list; }
        }

        private CommonUpdate _commonUpdate;

        /// <summary>
        /// The refresh cost; null when the reply carries none.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"commonUpdate", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }

        /// <summary>
        /// A value of 0 is not written, so a reply without a refresh time reads back as 0; stored
        /// as long, so values beyond the int range fit.
        /// </summary>
        private long _refreshUnix;

        /// <summary>
        /// Unix time of the refresh.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"refreshUnix", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long refreshUnix
        {
            get { return _refreshUnix; }
            set { _refreshUnix = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
