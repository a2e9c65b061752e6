// Stand-in game/battle server: limited-time events, sign-in, daily tasks, micro-client awards and
// the tools used up in battle.
using System;
using System.Collections.Generic;
using protocol;

namespace GameServer
{
    public static partial class GameHandlers
    {
        // ErrorBaseVo ids of the weekly chest refusals: activity not reached, chest already opened.
        // (ERR_MONEY_SHORT, ERR_NOT_REACHED, ERR_CLAIMED and refuse are in GameHandlers.Features.cs.)
        private const int ERR_AC_SHORT = 251, ERR_CHEST_TAKEN = 252;

        private static List<CommonLimitAction> openActions(World world, Account account)
        {
            long now = World.now();
            List<CommonLimitAction> actions = new List<CommonLimitAction>();
            foreach (CommonLimitAction action in world.limitActions)
            {
                if (action.startUnix <= now && now <= action.endUnix)
                {
                    CommonLimitAction row = ProtoBuf.Serializer.DeepClone(action);
                    row.redPoint = actionRows(world, account, action.actId).Exists(account.canTake);
                    actions.Add(row);
                }
            }
            actions.Sort((a, b) => a.sort.CompareTo(b.sort));
            return actions;
        }

        private static List<CommonActionCondition> actionRows(World world, Account account, int actId)
        {
            List<CommonActionCondition> rows = new List<CommonActionCondition>();
            foreach (CommonActionCondition template in world.actionConditions)
            {
                if (template.actId == actId)
                {
                    rows.Add(account.actionCondition(template));
                }
            }
            return rows;
        }

        /// <summary>
        /// The open events and the rows of the first one, which the client shows selected.
        /// </summary>
        private static void limitActionList(World world, Session session, Message msg)
        {
            LimitActionListResponse list = new LimitActionListResponse();
            list.limitActionList.AddRange(openActions(world, session.account));
            if (list.limitActionList.Count > 0)
            {
                list.selectedId = list.limitActionList[0].actId;
                list.actionConditionList.AddRange(actionRows(world, session.account, list.selectedId));
            }
            Response response = new Response();
            response.limitActionListResponse = list;
            session.reply(msg, response);
        }

        private static void actionConditionList(World world, Session session, Message msg)
        {
            Response response = new Response();
            response.actionConditionListResponse = new ActionConditionListResponse();
            response.actionConditionListResponse.actionConditionList.AddRange(actionRows(world, session.account, msg.request.actionConditionListRequest.actId));
            session.reply(msg, response);
        }

        /// <summary>
        /// Claims a row: the goal must be reached (an exchange pays its cost instead) and claims
        /// must remain.
        /// </summary>
        private static void actionConditionAward(World world, Session session, Message msg)
        {
            ActionConditionAwardRequest request = msg.request.actionConditionAwardRequest;
            Account account = session.account;
            CommonActionCondition row = actionRows(world, account, request.actId).Find(r => r.subId == request.subId);
            if (row == null || !account.canTake(row))
            {
                refuse(session, msg, row == null ? ERR_NOT_REACHED : row.curTakeNum >= row.takeLimit ? ERR_CLAIMED : row.conditionType == 14 ? ERR_MONEY_SHORT : ERR_NOT_REACHED);
                return;
            }
            account.actionTaken[row.subId] = row.curTakeNum + 1;
            List<CommonItem> items = new List<CommonItem>(row.list);
            if (row.conditionType == 14)
            {
                items.Add(World.item(row.costType, row.costId, -row.costNum));
            }
            Response response = new Response();
            response.actionConditionAwardResponse = new ActionConditionAwardResponse();
            response.actionConditionAwardResponse.commonUpdate = account.give(items);
            session.reply(msg, response);
        }

        private static void signList(World world, Session session, Message msg)
        {
            Response response = new Response();
            response.signListResponse = new SignListResponse();
            for (int day = 1; day <= world.signRewards.Count; day++)
            {
                CommonDayReward reward = new CommonDayReward();
                reward.day = day;
                reward.state = session.account.signState(day);
                reward.item = world.signRewards[day - 1];
                response.signListResponse.signRewardList.Add(reward);
            }
            session.reply(msg, response);
        }

        /// <summary>
        /// Claims today's sign-in day, once a day.
        /// </summary>
        private static void signReward(World world, Session session, Message msg)
        {
            Account account = session.account;
            int day = account.signDays + 1;
            if (day > world.signRewards.Count || account.signState(day) != 0)
            {
                refuse(session, msg, ERR_CLAIMED);
                return;
            }
            account.signDays = day;
            account.signedOn = DateTime.Today;
            Response response = new Response();
            response.signRewardResponse = new SignRewardResponse();
            response.signRewardResponse.commonUpdate = account.give(new[] { world.signRewards[day - 1] });
            session.reply(msg, response);
        }

        private static void taskDailyList(World world, Session session, Message msg)
        {
            Account account = session.account;
            TaskDailyListResponse list = new TaskDailyListResponse();
            foreach (Dictionary<string, string> task in World.table("DailyTaskBaseVo").Values)
            {
                CommonTaskDaily row = new CommonTaskDaily();
                row.id = int.Parse(task["Id"]);
                row.num = account.taskProgress(int.Parse(task["TaskType"]));
                row.rewardState = account.tasksClaimed.Contains(row.id);
                list.list.Add(row);
            }
            list.taskWeeklyAc = new CommonTaskWeeklyAc();
            list.taskWeeklyAc.ac = account.weeklyAc;
            foreach (Dictionary<string, string> chest in World.table("WeekAwardBaseVo").Values)
            {
                CommonTaskWeeklyAcReward row = new CommonTaskWeeklyAcReward();
                row.id = int.Parse(chest["Id"]);
                row.rewardState = account.chestsClaimed.Contains(row.id);
                list.taskWeeklyAc.list.Add(row);
            }
            Response response = new Response();
            response.taskDailyListResponse = list;
            session.reply(msg, response);
        }

        /// <summary>
        /// Pays a finished task its TaskAward (an item type) x Num and adds its Acti to the week.
        /// </summary>
        private static void taskDailyReward(World world, Session session, Message msg)
        {
            Account account = session.account;
            int id = msg.request.taskDailyRewardRequest.id;
            Dictionary<string, string> task;
            World.table("DailyTaskBaseVo").TryGetValue(id, out task);
            if (task == null || account.taskProgress(int.Parse(task["TaskType"])) < int.Parse(task["ConditionNum"]))
            {
                refuse(session, msg, ERR_NOT_REACHED);
                return;
            }
            if (!account.tasksClaimed.Add(id))
            {
                refuse(session, msg, ERR_CLAIMED);
                return;
            }
            account.weeklyAc += int.Parse(task["Acti"]);
            Response response = new Response();
            response.taskDailyRewardResponse = new TaskDailyRewardResponse();
            response.taskDailyRewardResponse.commonUpdate = account.give(new[] { World.item((ITEM_TYPE)int.Parse(task["TaskAward"]), 0, int.Parse(task["Num"])) });
            session.reply(msg, response);
        }

        /// <summary>
        /// Opens a weekly chest once its NeedActi is reached: its two awards (type, id, number).
        /// </summary>
        private static void taskWeeklyAcReward(World world, Session session, Message msg)
        {
            Account account = session.account;
            int id = msg.request.taskWeeklyAcRewardRequest.id;
            Dictionary<string, string> chest;
            World.table("WeekAwardBaseVo").TryGetValue(id, out chest);
            if (chest == null || account.weeklyAc < int.Parse(chest["NeedActi"]))
            {
                refuse(session, msg, ERR_AC_SHORT);
                return;
            }
            if (!account.chestsClaimed.Add(id))
            {
                refuse(session, msg, ERR_CHEST_TAKEN);
                return;
            }
            List<CommonItem> items = new List<CommonItem>();
            for (int i = 1; i <= 2; i++)
            {
                items.Add(World.item((ITEM_TYPE)int.Parse(chest["BoxAward" + i]), int.Parse(chest["BoxAwardId" + i]), int.Parse(chest["Num" + i])));
            }
            Response response = new Response();
            response.taskWeeklyAcRewardResponse = new TaskWeeklyAcRewardResponse();
            response.taskWeeklyAcRewardResponse.commonUpdate = account.give(items);
            session.reply(msg, response);
        }

        /// <summary>
        /// A micro-client award's state: taken, claimable (level awards from their level on) or not.
        /// </summary>
        private static EXCLUSIVE_AWARD_TAKE_TYPE weAwardState(Account account, CommonWeAwardCondition award)
        {
            if (account.weAwardsTaken.Contains(award.Id))
            {
                return EXCLUSIVE_AWARD_TAKE_TYPE.TAKE;
            }
            return account.user.level >= award.Lv ? EXCLUSIVE_AWARD_TAKE_TYPE.CAN_TAKE : EXCLUSIVE_AWARD_TAKE_TYPE.NON_TAKE;
        }

        private static void clientJsonGetWeAward(World world, Session session, Message msg)
        {
            ClientJsonGetWeAwardResponse list = new ClientJsonGetWeAwardResponse();
            foreach (CommonWeAwardCondition award in world.weAwards)
            {
                CommonWeAwardCondition row = ProtoBuf.Serializer.DeepClone(award);
                row.takeType = weAwardState(session.account, award);
                list.conditionList.Add(row);
            }
            foreach (CommonExclusiveAwardTab tab in world.weAwardTabs)
            {
                CommonExclusiveAwardTab row = ProtoBuf.Serializer.DeepClone(tab);
                row.redPoint = list.conditionList.Exists(c => c.Type == tab.Type && c.takeType == EXCLUSIVE_AWARD_TAKE_TYPE.CAN_TAKE);
                list.tabList.Add(row);
            }
            Response response = new Response();
            response.clientJsonGetWeAwardResponse = list;
            session.reply(msg, response);
        }

        private static void weAwardReceive(World world, Session session, Message msg)
        {
            Account account = session.account;
            CommonWeAwardCondition award = world.weAwards.Find(a => a.Id == msg.request.weAwardReceiveRequest.awardId);
            EXCLUSIVE_AWARD_TAKE_TYPE state = award == null ? EXCLUSIVE_AWARD_TAKE_TYPE.NON_TAKE : weAwardState(account, award);
            if (state != EXCLUSIVE_AWARD_TAKE_TYPE.CAN_TAKE)
            {
                refuse(session, msg, state == EXCLUSIVE_AWARD_TAKE_TYPE.TAKE ? ERR_CLAIMED : ERR_NOT_REACHED);
                return;
            }
            account.weAwardsTaken.Add(award.Id);
            Response response = new Response();
            response.WeAwardReceiveResponse = new WeAwardReceiveResponse();
            response.WeAwardReceiveResponse.commonUpdate = account.give(new[] { World.item(award.ItemType, award.ItemId, award.ItemNum) });
            session.reply(msg, response);
        }

        /// <summary>
        /// A carried tool used in battle: one fewer in stock; the last one leaves its tool bar slot
        /// empty. The update carries the new stock (absolute) and the reply the tool bar.
        /// </summary>
        private static void battleConsumTool(World world, Session session, Message msg)
        {
            Account account = session.account;
            CommonUpdate update = new CommonUpdate();
            foreach (CommonItem used in msg.request.battleConsumToolRequest.itemList)
            {
                int held = account.itemCount(used.ItemType, used.ItemId);
                int left = Math.Max(0, held - used.ItemNum);
                account.give(null, used.ItemType, used.ItemId, left - held);
                update.itemList.Add(World.item(used.ItemType, used.ItemId, left));
                for (int i = 0; left == 0 && i < account.toolGrids.Count; i++)
                {
                    if (account.toolGrids[i] == used.ItemId)
                    {
                        account.toolGrids[i] = 0;
                    }
                }
            }
            Response response = new Response();
            response.battleConsumToolResponse = new BattleConsumToolResponse();
            response.battleConsumToolResponse.commonUpdate = update;
            response.battleConsumToolResponse.grids.AddRange(account.toolGrids);
            session.reply(msg, response);
        }
    }
}
