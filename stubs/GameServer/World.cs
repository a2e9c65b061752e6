// Stand-in game/battle server: every account and what they share.
using System;
using System.Collections.Generic;
using protocol;

namespace GameServer
{
    /// <summary>
    /// Accounts are made on their first Login, keyed by the ptid the client sends. The world
    /// starts with a second player, so the first one who logs in is not alone. Everything here is
    /// used under lock (world).
    /// </summary>
    public partial class World
    {
        private readonly Dictionary<string, Account> ptid2Account = new Dictionary<string, Account>();
        private int nextUid = 10001;
        // System broadcasts (the lobby's scrolling notices).
        public readonly List<CommonNoticeGg> broadcasts = new List<CommonNoticeGg>();
        // The clients' error reports (ClientError), as received.
        public readonly List<string> clientErrors = new List<string>();

        public World()
        {
            Account rival = newAccount("rival");
            rival.user.name = "Rival";
            rival.user.level = 5;
            seedActivities();
            seedSocial();
            seedArmy();
            seedLobby();
        }

        /// <summary>
        /// Server time in seconds, counted as the client's TimeProxy.getTimestamp counts.
        /// </summary>
        public static long now()
        {
            return (DateTime.Now.Ticks - 621356256000000000L) / 10000000L;
        }

        private Account newAccount(string ptid)
        {
            string uid = (nextUid++).ToString();
            Account account = new Account(ptid, uid, "Player" + uid);
            ptid2Account.Add(ptid, account);
            return account;
        }

        /// <summary>
        /// Logs the session into the ptid's account, made now if new. A session already on that
        /// account is told KickByRepeatLogin and loses it (its connection stays open: the client
        /// shows the kick and stops).
        /// </summary>
        public Account login(Session session, string ptid, out bool isNew)
        {
            Account account;
            isNew = !ptid2Account.TryGetValue(ptid, out account);
            if (isNew)
            {
                account = newAccount(ptid);
                welcomeSocial(account);
            }
            if (session.account != null)
            {
                session.account.detach();
            }
            if (account.session != null)
            {
                Session old = account.session;
                account.detach();
                old.push(MSG.KickByRepeatLogin, new Response());
                Console.WriteLine("game: {0} logged in again, first connection kicked", account.uid);
            }
            account.attach(session);
            Console.WriteLine("game: {0} (ptid {1}) logged in{2}", account.uid, ptid, isNew ? ", new account" : "");
            return account;
        }

        public void logout(Session session)
        {
            if (session.account != null)
            {
                Console.WriteLine("game: {0} disconnected", session.account.uid);
                leaveTeam(session.account);
                session.account.detach();
            }
        }

        /// <summary>
        /// Sends an online account its red-dot states and the broadcasts.
        /// </summary>
        public void pushNotice(Account account)
        {
            if (account.session == null)
            {
                return;
            }
            Response response = new Response();
            response.noticeResponse = new NoticeResponse();
            response.noticeResponse.commonNoticeList.AddRange(account.notices);
            response.noticeResponse.commonNoticeGgList.AddRange(broadcasts);
            account.session.push(MSG.Notice, response);
        }

        /// <summary>
        /// Posts a system broadcast and pushes it to everyone online.
        /// </summary>
        public void broadcast(string text)
        {
            CommonNoticeGg notice = new CommonNoticeGg();
            notice.id = broadcasts.Count + 1;
            notice.text = text;
            broadcasts.Add(notice);
            foreach (Account account in ptid2Account.Values)
            {
                pushNotice(account);
            }
        }
    }
}
