// Stand-in game/battle server: one player's guild (army) state: membership, guild items, red
// packets, help requests, weekly contribution and the guild shop.
using System.Collections.Generic;
using protocol;

namespace GameServer
{
    public partial class Account
    {
        // The guild the player is in (null: none) and the post in it: 1 leader, 2 deputy, 3 elite,
        // 4 member.
        public Guild guild;
        public int commander;
        // ITEM_TYPE.ITEM stacks by id (ActionToolBaseVo: 1 the guild currency, 2-3 lucky bags,
        // 4-5 goods handed in).
        public readonly Dictionary<int, int> armyItems = new Dictionary<int, int>();
        // Free small red packets left, and red packets grabbed.
        public int redFree = 1;
        public int redGets;
        // Help requests: the time of the last one asked, and helps given.
        public long requestUnix;
        public int requestHelpNum;
        // Weekly contribution: tasks done by ArmyGoodBaseVo id, chests opened (DevoteAwardBaseVo
        // ids), this week's and all-time points.
        public readonly Dictionary<int, int> devoteNum = new Dictionary<int, int>();
        public readonly HashSet<int> devoteRewards = new HashSet<int>();
        public int weekDevote;
        public int allDevote;
        // Guild shop: bought count by ArmyShopBaseVo id since the last refresh, and the next one.
        public readonly Dictionary<int, int> armyShopBought = new Dictionary<int, int>();
        public long armyShopRefreshUnix;
        // When the player was last seen by the guild (a member row's last-logout time).
        public long armyLastSeen = World.now();

        public int armyItem(int id)
        {
            int count;
            return armyItems.TryGetValue(id, out count) ? count : 0;
        }

        /// <summary>
        /// The guild items as login's commonItemList carries them.
        /// </summary>
        public List<CommonItem> armyItemList()
        {
            List<CommonItem> list = new List<CommonItem>();
            foreach (KeyValuePair<int, int> item in armyItems)
            {
                list.Add(armyItemTotal(item.Key));
            }
            return list;
        }

        /// <summary>
        /// The item's count now, for an update's itemList (the client takes it as absolute).
        /// </summary>
        public CommonItem armyItemTotal(int id)
        {
            CommonItem item = new CommonItem();
            item.ItemType = ITEM_TYPE.ITEM;
            item.ItemId = id;
            item.ItemNum = armyItem(id);
            return item;
        }

        /// <summary>
        /// Adds num (negative takes) of a currency or guild item and puts its new total in the
        /// update; false, nothing changed, when that would go below zero.
        /// </summary>
        public bool armyGive(CommonUpdate update, ITEM_TYPE type, int id, int num)
        {
            CommonItem total = new CommonItem();
            total.ItemType = type;
            total.ItemId = id;
            switch (type)
            {
                case ITEM_TYPE.COIN:
                    if (user.coin + num < 0) return false;
                    total.ItemNum = user.coin += num;
                    break;
                case ITEM_TYPE.DIAM:
                    if (user.diam + num < 0) return false;
                    total.ItemNum = user.diam += num;
                    break;
                case ITEM_TYPE.ITEM:
                    if (armyItem(id) + num < 0) return false;
                    total.ItemNum = armyItems[id] = armyItem(id) + num;
                    break;
                default:
                    return false;
            }
            update.itemList.Add(total);
            return true;
        }

        public CommonArmyUser armyUser()
        {
            CommonArmyUser armyUser = new CommonArmyUser();
            armyUser.uid = uid;
            armyUser.name = user.name;
            armyUser.commander = commander;
            armyUser.level = user.level;
            armyUser.weekDevoteValue = weekDevote;
            armyUser.allDevoteValue = allDevote;
            armyUser.headImage = user.headImage;
            armyUser.headBoxId = user.headBoxId;
            armyUser.vipLevel = user.vipLevel;
            armyUser.onlineStatus = session != null ? ONLINE_STATUS.ONLINE : ONLINE_STATUS.OFFLINE;
            armyUser.lastLogoutUnix = armyLastSeen;
            return armyUser;
        }
    }
}
