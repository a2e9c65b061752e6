// Stand-in game/battle server: teams (the prepare room) and matching them into battles.
using System;
using System.Collections.Generic;
using System.Threading;
using protocol;

namespace GameServer
{
    /// <summary>
    /// A team in its prepare room: players and robots in the protocol's TeamUser, each on a side
    /// (tId from 1) and a seat (pos from 1). A normal team is one side of TeamNum seats; a DIY room
    /// holds every side of its mode (PeoNum / TeamNum of them). Used under lock (world).
    /// </summary>
    public class Team
    {
        public readonly long teamId;
        public readonly BATTLE_TYPE battleType;
        public readonly TEAM_TYPE teamType;
        public readonly List<TeamUser> users = new List<TeamUser>();
        // From TeamBeginMatch until matched or TeamDelMatch; the timer ends the wait for others.
        public bool matching;
        public Timer matchTimer;

        public Team(long teamId, BATTLE_TYPE battleType, TEAM_TYPE teamType)
        {
            this.teamId = teamId;
            this.battleType = battleType;
            this.teamType = teamType;
        }

        public TeamUser find(string uid)
        {
            return users.Find(u => u.user.uid == uid);
        }

        public TeamUser at(int tId, int pos)
        {
            return users.Find(u => u.user.tId == tId && u.user.pos == pos);
        }

        public int sides
        {
            get { return teamType == TEAM_TYPE.DIY ? World.modeSides(battleType) : 1; }
        }
    }

    public partial class World
    {
        // How long a matching team waits for other players before robots fill the battle.
        public const int MATCH_WAIT_MS = 3000;
        // The battle server (same process) that the matches hand their battles to.
        public BattleService battleService;
        public readonly Dictionary<long, Team> teams = new Dictionary<long, Team>();
        private long nextTeamId = 1;
        private long nextBattleId = 1;
        private int nextRobotUid = 90001;
        private readonly Random matchRandom = new Random(5);

        /// <summary>
        /// Sides of a mode: PeoNum / TeamNum of its Open row.
        /// </summary>
        public static int modeSides(BATTLE_TYPE battleType)
        {
            return cell("OpenBaseVo", (int)battleType, "PeoNum") / modeSeats(battleType);
        }

        /// <summary>
        /// Seats a side: TeamNum of the mode's Open row.
        /// </summary>
        public static int modeSeats(BATTLE_TYPE battleType)
        {
            return cell("OpenBaseVo", (int)battleType, "TeamNum");
        }

        /// <summary>
        /// A new team led by the account (who leaves any team it was in).
        /// </summary>
        public Team createTeam(Account leader, BATTLE_TYPE battleType, TEAM_TYPE teamType)
        {
            leaveTeam(leader);
            Team team = new Team(nextTeamId++, battleType, teamType);
            teams.Add(team.teamId, team);
            joinTeam(leader, team);
            team.users[0].isLeader = true;
            return team;
        }

        /// <summary>
        /// Seats the account on the team's first free seat, side by side; false when the team is
        /// full or matching.
        /// </summary>
        public bool joinTeam(Account account, Team team)
        {
            int tId, pos;
            if (team.matching || !freeSeat(team, 0, out tId, out pos))
            {
                return false;
            }
            leaveTeam(account);
            TeamUser teamUser = new TeamUser();
            teamUser.user = battleUser(account.uid, false, account.battleData(), tId, pos);
            team.users.Add(teamUser);
            account.team = team;
            return true;
        }

        /// <summary>
        /// Takes the account out of its team. A leader leaving disbands the team: the other players
        /// are told TeamExit. Otherwise the rest get the new TeamList; a match under way stops.
        /// </summary>
        public void leaveTeam(Account account)
        {
            Team team = account.team;
            if (team == null)
            {
                return;
            }
            account.team = null;
            TeamUser leaving = team.find(account.uid);
            team.users.Remove(leaving);
            stopMatching(team, account);
            if (leaving.isLeader)
            {
                teams.Remove(team.teamId);
                foreach (Account other in teamAccounts(team))
                {
                    other.team = null;
                    other.session.push(MSG.TeamExit, new Response());
                }
                return;
            }
            pushTeamList(team);
        }

        /// <summary>
        /// The first free seat on the side (0: any side, from side 1), seats from 1.
        /// </summary>
        public bool freeSeat(Team team, int side, out int tId, out int pos)
        {
            for (tId = side == 0 ? 1 : side; tId <= (side == 0 ? team.sides : side); tId++)
            {
                for (pos = 1; pos <= modeSeats(team.battleType); pos++)
                {
                    if (team.at(tId, pos) == null)
                    {
                        return true;
                    }
                }
            }
            tId = pos = 0;
            return false;
        }

        /// <summary>
        /// A robot on the side's first free seat; false when that side is full.
        /// </summary>
        public bool addRobot(Team team, int side)
        {
            int tId, pos;
            if (side < 1 || side > team.sides || !freeSeat(team, side, out tId, out pos))
            {
                return false;
            }
            TeamUser robot = new TeamUser();
            robot.user = newRobot(tId, pos);
            robot.isReady = true;
            team.users.Add(robot);
            return true;
        }

        /// <summary>
        /// The decorations a battle shows on a player, one of each type: the equipped one, else
        /// the type's initial one (Initialize 1 in DecorateSkinBaseVo).
        /// </summary>
        public static void addDecorSkins(BattleData data, List<CommonDecorSkin> owned)
        {
            Dictionary<int, Dictionary<string, string>> rows = table("DecorateSkinBaseVo");
            foreach (KeyValuePair<int, Dictionary<string, string>> row in rows)
            {
                if (row.Value["Initialize"] != "1")
                {
                    continue;
                }
                CommonDecorSkin equipped = owned.Find(d => d.IsEquip && rows[d.DecorSkinId]["Type"] == row.Value["Type"]);
                BattleDecorSkin decor = new BattleDecorSkin();
                decor.decorSkinId = equipped != null ? equipped.DecorSkinId : row.Key;
                decor.decorSkinType = (DECOR_SKIN_TYPE)int.Parse(row.Value["Type"]);
                data.decorSkinList.Add(decor);
            }
        }

        private TeamBattleUser newRobot(int tId, int pos)
        {
            int uid = nextRobotUid++;
            BattleData data = new BattleData();
            data.name = "Robot" + uid;
            data.level = 1 + uid % 10;
            // Ranked modes set a robot's strength by its rank, the lowest one.
            data.maxRankId = 1;
            data.headImage = 1;
            data.heroId = 1;
            data.skinId = 1;
            addDecorSkins(data, new List<CommonDecorSkin>());
            return battleUser(uid.ToString(), true, data, tId, pos);
        }

        private static TeamBattleUser battleUser(string uid, bool isRobot, BattleData data, int tId, int pos)
        {
            TeamBattleUser user = new TeamBattleUser();
            user.uid = uid;
            user.isRobot = isRobot;
            user.battleData = data;
            user.tId = tId;
            user.pos = pos;
            return user;
        }

        /// <summary>
        /// The team's players (robots left out) who are online.
        /// </summary>
        public List<Account> teamAccounts(Team team)
        {
            List<Account> accounts = new List<Account>();
            foreach (TeamUser teamUser in team.users)
            {
                Account account = teamUser.user.isRobot ? null : accountOfUid(teamUser.user.uid);
                if (account != null && account.session != null)
                {
                    accounts.Add(account);
                }
            }
            return accounts;
        }

        public void pushTeamList(Team team)
        {
            Response response = new Response();
            response.teamListResponse = new TeamListResponse();
            response.teamListResponse.userlist.AddRange(team.users);
            foreach (Account account in teamAccounts(team))
            {
                account.session.push(MSG.TeamList, response);
            }
        }

        /// <summary>
        /// Team chat: the words go to every player of the sender's team.
        /// </summary>
        public void postTeamChat(Account from, string text)
        {
            if (from.team == null)
            {
                return;
            }
            ChatInfo info = newChatInfo(from, text, HORN_Type.NORMAL);
            foreach (Account account in teamAccounts(from.team))
            {
                pushChat(account, CHAT_Type.TEAM, info);
            }
        }

        /// <summary>
        /// Starts matching: teams matching the same mode share a battle, one side each (a DIY
        /// room alone); after MATCH_WAIT_MS robots take the seats still free.
        /// </summary>
        public void beginMatch(Team team)
        {
            team.matching = true;
            team.matchTimer = new Timer(state =>
            {
                lock (this)
                {
                    if (team.matching)
                    {
                        match(team);
                    }
                }
            }, null, MATCH_WAIT_MS, Timeout.Infinite);
            List<Team> group = matchGroup(team);
            int players = 0;
            group.ForEach(t => players += t.users.Count);
            if (players == modeSides(team.battleType) * modeSeats(team.battleType))
            {
                match(team);
            }
        }

        /// <summary>
        /// Stops a match under way; the team's other players are told TeamDelMatch.
        /// </summary>
        public void stopMatching(Team team, Account asking)
        {
            if (!team.matching)
            {
                return;
            }
            team.matching = false;
            team.matchTimer.Dispose();
            foreach (Account account in teamAccounts(team))
            {
                if (account != asking)
                {
                    account.session.push(MSG.TeamDelMatch, new Response());
                }
            }
        }

        /// <summary>
        /// The team first, then other normal teams matching the same mode, oldest first, one a
        /// side while sides are left; a DIY room matches alone.
        /// </summary>
        private List<Team> matchGroup(Team team)
        {
            List<Team> group = new List<Team> { team };
            if (team.teamType == TEAM_TYPE.DIY)
            {
                return group;
            }
            foreach (Team other in teams.Values)
            {
                if (group.Count < modeSides(team.battleType) && other != team && other.matching
                    && other.teamType == TEAM_TYPE.NORMAL__ && other.battleType == team.battleType)
                {
                    group.Add(other);
                }
            }
            return group;
        }

        /// <summary>
        /// Makes the battle: the group's players on their sides (a normal team takes side i by its
        /// place in the group), robots on every free seat, a map of the mode. The battle server
        /// gets it, every player MatchBattleInfo; the teams end.
        /// </summary>
        private void match(Team team)
        {
            List<Team> group = matchGroup(team);
            int sides = modeSides(team.battleType);
            int seats = modeSeats(team.battleType);
            List<TeamBattleUser> users = new List<TeamBattleUser>();
            List<Account> players = new List<Account>();
            for (int i = 0; i < group.Count; i++)
            {
                foreach (TeamUser teamUser in group[i].users)
                {
                    TeamBattleUser user = battleUser(teamUser.user.uid, teamUser.user.isRobot, teamUser.user.battleData,
                        group[i].teamType == TEAM_TYPE.DIY ? teamUser.user.tId : i + 1, teamUser.user.pos);
                    users.Add(user);
                }
                players.AddRange(teamAccounts(group[i]));
                group[i].matching = false;
                group[i].matchTimer.Dispose();
                teams.Remove(group[i].teamId);
                foreach (Account account in teamAccounts(group[i]))
                {
                    account.team = null;
                }
            }
            for (int tId = 1; tId <= sides; tId++)
            {
                for (int pos = 1; pos <= seats; pos++)
                {
                    if (users.Find(u => u.tId == tId && u.pos == pos) == null)
                    {
                        users.Add(newRobot(tId, pos));
                    }
                }
            }
            // Seats renumbered from 1 within each side, in seat order: the client reads them so.
            for (int tId = 1; tId <= sides; tId++)
            {
                List<TeamBattleUser> side = users.FindAll(u => u.tId == tId);
                side.Sort((a, b) => a.pos.CompareTo(b.pos));
                for (int i = 0; i < side.Count; i++)
                {
                    side[i].pos = i + 1;
                }
            }
            users.Sort((a, b) => a.tId != b.tId ? a.tId.CompareTo(b.tId) : a.pos.CompareTo(b.pos));

            MatchBattleInfoResponse info = new MatchBattleInfoResponse();
            info.battleId = nextBattleId++;
            info.ip = "127.0.0.1";
            info.port = battleService.port;
            info.battleType = team.battleType;
            info.teamType = team.teamType;
            string[] mapIds = table("OpenBaseVo")[(int)team.battleType]["MapIds"].Split('|');
            info.mapId = int.Parse(mapIds[matchRandom.Next(mapIds.Length)]);
            info.userlist.AddRange(users);
            battleService.addBattle(new Battle(info.battleId, info.battleType, info.mapId, users, cell("OpenBaseVo", (int)team.battleType, "BattleTime"), battleService.time));
            Response response = new Response();
            response.matchBattleInfoResponse = info;
            foreach (Account account in players)
            {
                account.battleId = info.battleId;
                account.session.push(MSG.MatchBattleInfo, response);
            }
            Console.WriteLine("game: battle {0} ({1}, map {2}) matched for {3} player(s)", info.battleId, info.battleType, info.mapId, players.Count);
        }
    }
}
