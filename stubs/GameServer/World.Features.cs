// Stand-in game/battle server: the feature screens' shared part (base tables, achievement pushes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using protocol;

namespace GameServer
{
    public partial class World
    {
        private static readonly Dictionary<string, Dictionary<int, Dictionary<string, string>>> tables = new Dictionary<string, Dictionary<int, Dictionary<string, string>>>();

        /// <summary>
        /// The rows of res/data/VO.txt (the client's base table source) by Id, each row its cells by
        /// column name; the checkout is found upward from the program's folder.
        /// </summary>
        public static Dictionary<int, Dictionary<string, string>> table(string vo)
        {
            lock (tables)
            {
                Dictionary<int, Dictionary<string, string>> rows;
                if (tables.TryGetValue(vo, out rows))
                {
                    return rows;
                }
                string dir = AppContext.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "res", "data", vo + ".txt")))
                {
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                }
                rows = new Dictionary<int, Dictionary<string, string>>();
                string[] names = null;
                foreach (string line in File.ReadAllLines(Path.Combine(dir, "res", "data", vo + ".txt")))
                {
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    string[] cells = line.Split('\t');
                    if (names == null)
                    {
                        names = cells.Select(c => c.Split(':')[0]).ToArray();
                        continue;
                    }
                    Dictionary<string, string> row = new Dictionary<string, string>();
                    for (int i = 0; i < names.Length && i < cells.Length; i++)
                    {
                        row[names[i]] = cells[i];
                    }
                    rows[int.Parse(cells[0])] = row;
                }
                tables[vo] = rows;
                return rows;
            }
        }

        /// <summary>
        /// The account with that uid, or null.
        /// </summary>
        public Account accountOfUid(string uid)
        {
            return ptid2Account.Values.FirstOrDefault(a => a.uid == uid);
        }

        public static int cell(string vo, int id, string column)
        {
            return int.Parse(table(vo)[id][column]);
        }

        // Spar given for a drawn skin the player owns already.
        public const int DRAW_SKIN_SPAR = 10;
        private readonly Random drawRandom = new Random(6);

        /// <summary>
        /// One draw prize, all equally likely: a carried tool (ToolBaseVo WhetherCarry), a skin on
        /// sale (HeroSkinBaseVo IsOpen, not a hero's first), or 50 coin.
        /// </summary>
        public CommonItem drawPrize()
        {
            List<CommonItem> pool = new List<CommonItem>();
            foreach (KeyValuePair<int, Dictionary<string, string>> row in table("ToolBaseVo").Where(r => r.Value["WhetherCarry"] == "1"))
            {
                pool.Add(prize(ITEM_TYPE.TOOL, row.Key, 1));
            }
            foreach (KeyValuePair<int, Dictionary<string, string>> row in table("HeroSkinBaseVo").Where(r => r.Value["IsOpen"] == "1" && r.Value["Initialize"] == "0"))
            {
                pool.Add(prize(ITEM_TYPE.SKIN, row.Key, 1));
            }
            pool.Add(prize(ITEM_TYPE.COIN, 0, 50));
            return pool[drawRandom.Next(pool.Count)];
        }

        private static CommonItem prize(ITEM_TYPE type, int id, int num)
        {
            CommonItem item = new CommonItem();
            item.ItemType = type;
            item.ItemId = id;
            item.ItemNum = num;
            return item;
        }

        /// <summary>
        /// Counts progress toward the achievements of a type (battles played, wins ...); when a
        /// tier's goal is reached by it, the account is pushed its whole AchievementList.
        /// </summary>
        public void addAchievementProgress(Account account, int type, int amount)
        {
            int before = account.achievementProgress(type);
            account.progress[type] = before + amount;
            bool reached = table("AchievementBaseVo").Values.Any(row => int.Parse(row["Type"]) == type
                && before < int.Parse(row["GoalNum"]) && before + amount >= int.Parse(row["GoalNum"]));
            if (reached && account.session != null)
            {
                Response response = new Response();
                response.achievementListResponse = new AchievementListResponse();
                response.achievementListResponse.list.AddRange(account.achievementList());
                account.session.push(MSG.AchievementList, response);
            }
        }

        /// <summary>
        /// The account's place among the accounts with an achievement score, best first; 0 when
        /// it has none.
        /// </summary>
        public int achievementRank(Account account)
        {
            if (account.achievementScore <= 0)
            {
                return 0;
            }
            return ptid2Account.Values.Count(a => a.achievementScore > account.achievementScore) + 1;
        }
    }
}
