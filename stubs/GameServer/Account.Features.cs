// Stand-in game/battle server: one player's state for the feature screens (achievements, items).
using System.Collections.Generic;
using System.Linq;
using protocol;

namespace GameServer
{
    public partial class Account
    {
        // Achievement progress by achievement Type (1 mixed battles, 2 duels, 3 team duels, 4
        // defeated rivals, 6 wins, 7 titles; 5 is the account level). A new player has played a
        // few battles and won one.
        public readonly Dictionary<int, int> progress = new Dictionary<int, int> { { 1, 3 }, { 6, 1 } };
        public readonly HashSet<int> achievementsClaimed = new HashSet<int>();
        public readonly HashSet<int> levelsClaimed = new HashSet<int>();
        // Sum of the Score of the claimed achievements.
        public int achievementScore;
        // Stackable items (tools, ...) by type, then id -> count.
        public readonly Dictionary<ITEM_TYPE, Dictionary<int, int>> items = new Dictionary<ITEM_TYPE, Dictionary<int, int>>();
        public readonly List<CommonDecorSkin> decorSkins = new List<CommonDecorSkin>();

        public int achievementProgress(int type)
        {
            if (type == 5)
            {
                return user.level;
            }
            int count;
            return progress.TryGetValue(type, out count) ? count : 0;
        }

        /// <summary>
        /// Every tier of the achievement table with this player's progress toward it.
        /// </summary>
        public List<CommonAchievement> achievementList()
        {
            List<CommonAchievement> list = new List<CommonAchievement>();
            foreach (KeyValuePair<int, Dictionary<string, string>> row in World.table("AchievementBaseVo"))
            {
                CommonAchievement achievement = new CommonAchievement();
                achievement.achievementId = row.Key;
                achievement.goalNum = achievementProgress(int.Parse(row.Value["Type"]));
                achievement.rewardState = achievementsClaimed.Contains(row.Key);
                list.Add(achievement);
            }
            return list;
        }

        /// <summary>
        /// The highest achievement level (Lv of AchievementLevelBaseVo) whose running Score the
        /// player's score reaches, and that level's Score; 0, 0 below the first.
        /// </summary>
        public int achievementLevel(out int levelScore)
        {
            int level = 0;
            levelScore = 0;
            foreach (Dictionary<string, string> row in World.table("AchievementLevelBaseVo").Values)
            {
                int score = int.Parse(row["Score"]);
                if (score <= achievementScore && score >= levelScore)
                {
                    level = int.Parse(row["Lv"]);
                    levelScore = score;
                }
            }
            return level;
        }

        public int money(ITEM_TYPE type)
        {
            switch (type)
            {
                case ITEM_TYPE.COIN: return user.coin;
                case ITEM_TYPE.GOLD: return user.gold;
                case ITEM_TYPE.DIAM: return user.diam;
                case ITEM_TYPE.SPAR: return user.spar;
            }
            return itemCount(type, 0);
        }

        public int itemCount(ITEM_TYPE type, int id)
        {
            Dictionary<int, int> counts;
            int count;
            return items.TryGetValue(type, out counts) && counts.TryGetValue(id, out count) ? count : 0;
        }

        /// <summary>
        /// Takes num of a currency; false (nothing taken) when the player has less. The new total
        /// goes into the update's itemList, which the client applies as an absolute value.
        /// </summary>
        public bool pay(CommonUpdate update, ITEM_TYPE type, int num)
        {
            if (money(type) < num)
            {
                return false;
            }
            give(null, type, 0, -num);
            CommonItem total = new CommonItem();
            total.ItemType = type;
            total.ItemNum = money(type);
            update.itemList.Add(total);
            return true;
        }

        /// <summary>
        /// Adds num of an item to the state and, when an update is given, to its addItemList (the
        /// client adds it and shows it as gained). A hero comes in its Initialize skin.
        /// </summary>
        public CommonItem give(CommonUpdate update, ITEM_TYPE type, int id, int num)
        {
            switch (type)
            {
                case ITEM_TYPE.COIN: user.coin += num; break;
                case ITEM_TYPE.GOLD: user.gold += num; break;
                case ITEM_TYPE.DIAM: user.diam += num; break;
                case ITEM_TYPE.SPAR: user.spar += num; break;
                case ITEM_TYPE.EXP: user.exp += num; break;
                case ITEM_TYPE.HERO:
                    if (!heroes.Any(h => h.HeroId == id))
                    {
                        CommonHero hero = new CommonHero();
                        hero.HeroId = id;
                        hero.SkinId = World.table("HeroSkinBaseVo").First(r => r.Value["HeroId"] == id.ToString() && r.Value["Initialize"] == "1").Key;
                        heroes.Add(hero);
                    }
                    break;
                case ITEM_TYPE.SKIN:
                    CommonSkin skin = skins.FirstOrDefault(s => s.SkinId == id);
                    if (skin == null)
                    {
                        skin = new CommonSkin();
                        skin.SkinId = id;
                        skins.Add(skin);
                    }
                    skin.IsBuy = true;
                    break;
                case ITEM_TYPE.DECOR_SKIN:
                    if (!decorSkins.Any(d => d.DecorSkinId == id))
                    {
                        CommonDecorSkin decor = new CommonDecorSkin();
                        decor.DecorSkinId = id;
                        decorSkins.Add(decor);
                    }
                    break;
                default:
                    if (!items.ContainsKey(type))
                    {
                        items[type] = new Dictionary<int, int>();
                    }
                    items[type][id] = itemCount(type, id) + num;
                    break;
            }
            CommonItem item = new CommonItem();
            item.ItemType = type;
            item.ItemId = id;
            item.ItemNum = num;
            if (update != null)
            {
                update.addItemList.Add(item);
                // A total already paid from is applied after the gains: it must hold them too.
                foreach (CommonItem total in update.itemList.Where(t => t.ItemType == type))
                {
                    total.ItemNum = money(type);
                }
            }
            return item;
        }
    }
}
