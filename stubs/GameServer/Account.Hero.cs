// Stand-in game/battle server: one player's hero screen state (finished guides, spar shop purchases).
using System.Collections.Generic;
using System.Linq;
using protocol;

namespace GameServer
{
    public partial class Account
    {
        // Guide ids the player has finished (MarkSet), sent back at login.
        public readonly List<int> marks = new List<int>();
        // Spar shop id -> how many the player has bought.
        public readonly Dictionary<int, int> sparBought = new Dictionary<int, int>();

        /// <summary>
        /// The stackable items (tools ...) for Login's commonItemList; the guild's ITEM stacks are
        /// armyItemList's.
        /// </summary>
        public List<CommonItem> itemList()
        {
            List<CommonItem> list = new List<CommonItem>();
            foreach (KeyValuePair<ITEM_TYPE, Dictionary<int, int>> type in items.Where(t => t.Key != ITEM_TYPE.ITEM))
            {
                foreach (KeyValuePair<int, int> item in type.Value.Where(i => i.Key != 0))
                {
                    CommonItem common = new CommonItem();
                    common.ItemType = type.Key;
                    common.ItemId = item.Key;
                    common.ItemNum = item.Value;
                    list.Add(common);
                }
            }
            return list;
        }

        public CommonSparShopItem sparShopItem(int id)
        {
            CommonSparShopItem item = new CommonSparShopItem();
            item.id = id;
            int num;
            item.num = sparBought.TryGetValue(id, out num) ? num : 0;
            return item;
        }
    }
}
