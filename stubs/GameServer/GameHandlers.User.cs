// Stand-in game/battle server: login and the player's own settings.
using System;
using System.Linq;
using protocol;

namespace GameServer
{
    public static partial class GameHandlers
    {
        private static void login(World world, Session session, Message msg)
        {
            bool isNew;
            Account account = world.login(session, msg.request.loginRequest.ptid, out isNew);
            setNotices(world, account);
            LoginResponse login = new LoginResponse();
            login.isNewUser = isNew;
            login.uid = account.uid;
            login.now = World.now();
            login.commonUser = account.user;
            login.commonArenaUser = account.arenaUser;
            login.commonFirstRecharge = account.firstRecharge;
            login.commonHeroList.AddRange(account.heroes);
            login.commonSkinList.AddRange(account.skins);
            login.commonToolGridList.AddRange(account.toolGrids);
            login.commonItemList.AddRange(account.armyItemList());
            login.commonItemList.AddRange(account.itemList());
            login.commonDecorSkinList.AddRange(account.decorSkins);
            login.commonMarkList.AddRange(account.marks);
            login.commonNoticeList.AddRange(account.notices);
            login.commonNoticeGgList.AddRange(world.broadcasts);
            login.chatBlackList.AddRange(world.friendRows(account.blackList));
            login.curHeroId = account.curHeroId;
            login.nameSetCount = account.nameSetCount;
            Response response = new Response();
            response.loginResponse = login;
            session.reply(msg, response);
        }

        /// <summary>
        /// Sets the red dots from the account's state (FRIEND_APPLY is set where requests come and
        /// go; no VIP gift is kept here); true when one changed.
        /// </summary>
        public static bool setNotices(World world, Account account)
        {
            return account.setNotice(NOTICE_KEY.MAIL, account.mails.Any(m => !m.isRead || m.Rewards.Count > 0))
                | account.setNotice(NOTICE_KEY.SIGN, account.signDays < world.signRewards.Count && account.signState(account.signDays + 1) == 0)
                | account.setNotice(NOTICE_KEY.TASK_DAILY, World.table("DailyTaskBaseVo").Any(t => !account.tasksClaimed.Contains(t.Key)
                    && account.taskProgress(int.Parse(t.Value["TaskType"])) >= int.Parse(t.Value["ConditionNum"]))
                    || World.table("WeekAwardBaseVo").Any(c => !account.chestsClaimed.Contains(c.Key) && account.weeklyAc >= int.Parse(c.Value["NeedActi"])))
                | account.setNotice(NOTICE_KEY.ACHIEVEMENT, World.table("AchievementBaseVo").Any(r => !account.achievementsClaimed.Contains(r.Key)
                    && account.achievementProgress(int.Parse(r.Value["Type"])) >= int.Parse(r.Value["GoalNum"])))
                | account.setNotice(NOTICE_KEY.WE_AWARD, world.weAwards.Any(a => weAwardState(account, a) == EXCLUSIVE_AWARD_TAKE_TYPE.CAN_TAKE))
                | account.setNotice(NOTICE_KEY.ACTION, openActions(world, account).Any(a => a.redPoint))
                | account.setNotice(NOTICE_KEY.VIP, false);
        }

        private static void heartbeat(World world, Session session, Message msg)
        {
            Response response = new Response();
            response.heartbeatResponse = new HeartbeatResponse();
            response.heartbeatResponse.now = World.now();
            session.reply(msg, response);
        }

        private static void onlineDuration(World world, Session session, Message msg)
        {
            Response response = new Response();
            response.onlineDurationResponse = new OnlineDurationResponse();
            response.onlineDurationResponse.onlineDuration = session.account.onlineDuration();
            session.reply(msg, response);
        }

        /// <summary>
        /// The reply carries no name: the client applies the one it sent. A name another player
        /// has is refused with error 201, an empty one with 702.
        /// </summary>
        private static void nameSet(World world, Session session, Message msg)
        {
            Response response = new Response();
            if (string.IsNullOrWhiteSpace(msg.request.nameSetRequest.name) || world.nameTaken(msg.request.nameSetRequest.name, session.account))
            {
                response.errcode = string.IsNullOrWhiteSpace(msg.request.nameSetRequest.name) ? "702" : "201";
                session.reply(msg, response);
                return;
            }
            session.account.user.name = msg.request.nameSetRequest.name;
            session.account.nameSetCount++;
            response.nameSetResponse = new NameSetResponse();
            session.reply(msg, response);
        }

        /// <summary>
        /// Real-name registration: an 18-character id card holds the birth date (yyyyMMdd) from its
        /// seventh character; 18 years or more makes the player an adult.
        /// </summary>
        private static void fcmSet(World world, Session session, Message msg)
        {
            string idCard = msg.request.fCMSetRequest.idCard;
            DateTime birth;
            bool adult = idCard != null && idCard.Length == 18
                && DateTime.TryParseExact(idCard.Substring(6, 8), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out birth)
                && birth.AddYears(18) <= DateTime.Today;
            session.account.cm = adult ? 1 : 0;
            Response response = new Response();
            response.fCMSetResponse = new FCMSetResponse();
            response.fCMSetResponse.cm = session.account.cm;
            session.reply(msg, response);
        }

        /// <summary>
        /// An error report from the client; it expects no answer.
        /// </summary>
        private static void clientError(World world, Session session, Message msg)
        {
            Console.WriteLine("game: client error from {0}: {1}", session.account.uid, msg.request.clientErrorRequest.code);
            world.clientErrors.Add(msg.request.clientErrorRequest.code);
        }
    }
}
