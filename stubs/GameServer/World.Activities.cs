// Stand-in game/battle server: the activities everyone shares (limited-time events, the 7-day
// sign-in, the micro-client awards) and the base tables the daily tasks are paid from.
using System;
using System.Collections.Generic;
using protocol;

namespace GameServer
{
    public partial class World
    {
        // Limited-time events; an event is listed while now lies between its start and end.
        public readonly List<CommonLimitAction> limitActions = new List<CommonLimitAction>();
        // The reward rows of the events, as templates: a player's progress and claims are filled
        // in per account.
        public readonly List<CommonActionCondition> actionConditions = new List<CommonActionCondition>();
        // The item of each sign-in day, day 1 first.
        public readonly List<CommonItem> signRewards = new List<CommonItem>();
        // Micro-client award tabs and their rewards (the take state is per account).
        public readonly List<CommonExclusiveAwardTab> weAwardTabs = new List<CommonExclusiveAwardTab>();
        public readonly List<CommonWeAwardCondition> weAwards = new List<CommonWeAwardCondition>();

        private void seedActivities()
        {
            long start = now() - 86400, end = now() + 6 * 86400;
            limitActions.Add(limitAction(1, "登录有礼", "活动期间登录即可领取奖励", 1, start, end));
            limitActions.Add(limitAction(2, "对战狂欢", "参加对战领取奖励，银币可兑换钻石", 2, start, end));
            // Type 1 counts login days, 8 battles in the mode conNum2, 14 exchanges paid with the cost.
            actionConditions.Add(actionCondition(1, 1, 1, 1, 0, 1, ITEM_TYPE.COIN, 500));
            actionConditions.Add(actionCondition(1, 2, 1, 3, 0, 1, ITEM_TYPE.DIAM, 20));
            actionConditions.Add(actionCondition(2, 3, 8, 3, 1, 1, ITEM_TYPE.COIN, 800));
            CommonActionCondition exchange = actionCondition(2, 4, 14, 0, 0, 3, ITEM_TYPE.DIAM, 10);
            exchange.costType = ITEM_TYPE.COIN;
            exchange.costNum = 300;
            actionConditions.Add(exchange);

            int[] signTypes = { 1, 10, 1, 4, 1, 10, 10 };
            int[] signIds = { 0, 0, 0, 18, 0, 0, 0 };
            int[] signNums = { 200, 10, 300, 2, 500, 20, 50 };
            for (int i = 0; i < signTypes.Length; i++)
            {
                signRewards.Add(item((ITEM_TYPE)signTypes[i], signIds[i], signNums[i]));
            }

            weAwardTabs.Add(weAwardTab(EXCLUSIVE_AWARD_TYPE.NEWBIE, "新手礼包"));
            weAwardTabs.Add(weAwardTab(EXCLUSIVE_AWARD_TYPE.DAILY, "每日礼包"));
            weAwardTabs.Add(weAwardTab(EXCLUSIVE_AWARD_TYPE.LEVEL, "等级礼包"));
            weAwards.Add(weAward(1, EXCLUSIVE_AWARD_TYPE.NEWBIE, 0, ITEM_TYPE.COIN, 1000));
            weAwards.Add(weAward(2, EXCLUSIVE_AWARD_TYPE.DAILY, 0, ITEM_TYPE.DIAM, 5));
            weAwards.Add(weAward(3, EXCLUSIVE_AWARD_TYPE.LEVEL, 1, ITEM_TYPE.COIN, 300));
            weAwards.Add(weAward(4, EXCLUSIVE_AWARD_TYPE.LEVEL, 10, ITEM_TYPE.DIAM, 30));
        }

        public static CommonItem item(ITEM_TYPE type, int id, int num)
        {
            CommonItem item = new CommonItem();
            item.ItemType = type;
            item.ItemId = id;
            item.ItemNum = num;
            return item;
        }

        private static CommonLimitAction limitAction(int actId, string name, string desc, int tag, long start, long end)
        {
            CommonLimitAction action = new CommonLimitAction();
            action.actId = actId;
            action.sort = actId;
            action.name = name;
            action.desc = desc;
            action.tag = tag;
            action.startUnix = start;
            action.endUnix = end;
            return action;
        }

        private static CommonActionCondition actionCondition(int actId, int subId, int type, int conNum, int conNum2, int takeLimit, ITEM_TYPE reward, int num)
        {
            CommonActionCondition condition = new CommonActionCondition();
            condition.actId = actId;
            condition.subId = subId;
            condition.conditionId = subId;
            condition.conditionType = type;
            condition.conNum = conNum;
            condition.conNum2 = conNum2;
            condition.takeLimit = takeLimit;
            condition.list.Add(item(reward, 0, num));
            return condition;
        }

        private static CommonExclusiveAwardTab weAwardTab(EXCLUSIVE_AWARD_TYPE type, string name)
        {
            CommonExclusiveAwardTab tab = new CommonExclusiveAwardTab();
            tab.Type = type;
            tab.Name = name;
            return tab;
        }

        private static CommonWeAwardCondition weAward(int id, EXCLUSIVE_AWARD_TYPE type, int lv, ITEM_TYPE itemType, int num)
        {
            CommonWeAwardCondition award = new CommonWeAwardCondition();
            award.Id = id;
            award.Type = type;
            award.Lv = lv;
            award.ItemType = itemType;
            award.ItemNum = num;
            return award;
        }
    }
}
