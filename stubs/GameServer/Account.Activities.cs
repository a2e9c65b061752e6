// Stand-in game/battle server: one player's items and progress in the activities, the sign-in, the
// daily tasks and the micro-client awards.
using System;
using System.Collections.Generic;
using protocol;

namespace GameServer
{
    public partial class Account
    {
        // Days logged in (activity condition type 1) and battles played by mode (BATTLE_TYPE).
        public int loginDays = 1;
        public readonly Dictionary<int, int> battles = new Dictionary<int, int>();
        // Activity reward rows claimed, by subId.
        public readonly Dictionary<int, int> actionTaken = new Dictionary<int, int>();
        // Sign-in: days claimed and the date of the last claim.
        public int signDays;
        public DateTime signedOn;
        // Daily tasks claimed (ids), the week's activity points and the chests opened (ids).
        public readonly HashSet<int> tasksClaimed = new HashSet<int>();
        public int weeklyAc;
        public readonly HashSet<int> chestsClaimed = new HashSet<int>();
        // Times the player has asked for season info (daily task type 3).
        public int seasonViews;
        // Micro-client awards taken (ids).
        public readonly HashSet<int> weAwardsTaken = new HashSet<int>();

        /// <summary>
        /// Adds the items (a negative number takes them) and returns the update the client applies:
        /// addItemList holds the changes.
        /// </summary>
        public CommonUpdate give(IEnumerable<CommonItem> items)
        {
            CommonUpdate update = new CommonUpdate();
            foreach (CommonItem item in items)
            {
                give(update, item.ItemType, item.ItemId, item.ItemNum);
            }
            return update;
        }

        /// <summary>
        /// The player's row of an activity condition: progress and claims filled in.
        /// </summary>
        public CommonActionCondition actionCondition(CommonActionCondition template)
        {
            CommonActionCondition row = ProtoBuf.Serializer.DeepClone(template);
            int count;
            actionTaken.TryGetValue(template.subId, out count);
            row.curTakeNum = count;
            switch (template.conditionType)
            {
                case 1:
                    row.curConNum = loginDays;
                    break;
                case 8:
                    battles.TryGetValue(template.conNum2, out count);
                    row.curConNum = count;
                    break;
            }
            return row;
        }

        /// <summary>
        /// Whether the row can be claimed now: claims left, and the goal reached or, for an
        /// exchange, the cost held.
        /// </summary>
        public bool canTake(CommonActionCondition row)
        {
            if (row.curTakeNum >= row.takeLimit)
            {
                return false;
            }
            return row.conditionType == 14 ? (row.costId == 0 ? money(row.costType) : itemCount(row.costType, row.costId)) >= row.costNum : row.curConNum >= row.conNum;
        }

        /// <summary>
        /// Sign-in day states as the client reads them: 1 claimed, 0 claimable today, -1 not yet.
        /// </summary>
        public int signState(int day)
        {
            if (day <= signDays)
            {
                return 1;
            }
            return day == signDays + 1 && signedOn != DateTime.Today ? 0 : -1;
        }

        /// <summary>
        /// Progress of a daily task type: 1 and 2 battles in ONE_VS_ALL and TWO_VS_TWO, 3 season
        /// info viewed, 4 the login of the day.
        /// </summary>
        public int taskProgress(int taskType)
        {
            int count = 0;
            switch (taskType)
            {
                case 1: battles.TryGetValue((int)BATTLE_TYPE.ONE_VS_ALL, out count); break;
                case 2: battles.TryGetValue((int)BATTLE_TYPE.TWO_VS_TWO, out count); break;
                case 3: count = seasonViews; break;
                case 4: count = 1; break;
            }
            return count;
        }
    }
}
