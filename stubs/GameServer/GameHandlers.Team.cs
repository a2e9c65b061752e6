// Stand-in game/battle server: the prepare room's team, matching, and the battle start.
using System;
using protocol;

namespace GameServer
{
    /// <summary>
    /// Each change to a team is answered, then pushed to its players as TeamList. Only the leader
    /// adds or removes robots and starts or stops the match.
    /// </summary>
    public static partial class GameHandlers
    {
        private static void teamCreate(World world, Session session, Message msg)
        {
            TeamCreateRequest request = msg.request.teamCreateRequest;
            Team team = world.createTeam(session.account, request.battleType, request.teamType);
            Response response = new Response();
            response.teamCreateResponse = new TeamCreateResponse();
            response.teamCreateResponse.teamId = team.teamId;
            session.reply(msg, response);
            world.pushTeamList(team);
        }

        private static void teamExit(World world, Session session, Message msg)
        {
            world.leaveTeam(session.account);
            session.reply(msg, new Response());
        }

        /// <summary>
        /// Accepting an invite: the player takes a free seat of the team; a team gone or full is
        /// refused (401).
        /// </summary>
        private static void teamJoin(World world, Session session, Message msg)
        {
            Team team;
            Response response = new Response();
            if (!world.teams.TryGetValue(msg.request.teamJoinRequest.teamId, out team) || !world.joinTeam(session.account, team))
            {
                response.errcode = "401";
                session.reply(msg, response);
                return;
            }
            session.reply(msg, response);
            world.pushTeamList(team);
        }

        private static void teamRobotAdd(World world, Session session, Message msg)
        {
            Team team = leaderTeam(session.account);
            session.reply(msg, new Response());
            if (team != null && !team.matching && world.addRobot(team, msg.request.teamRobotAddRequest.tId))
            {
                world.pushTeamList(team);
            }
        }

        private static void teamRobotRemove(World world, Session session, Message msg)
        {
            Team team = leaderTeam(session.account);
            session.reply(msg, new Response());
            TeamUser robot = team == null || team.matching ? null
                : team.at(msg.request.teamRobotRemoveRequest.tId, msg.request.teamRobotRemoveRequest.pos);
            if (robot != null && robot.user.isRobot)
            {
                team.users.Remove(robot);
                world.pushTeamList(team);
            }
        }

        /// <summary>
        /// Moves the sender to a free seat of the room.
        /// </summary>
        private static void teamPosChange(World world, Session session, Message msg)
        {
            TeamPosChangeRequest request = msg.request.teamPosChangeRequest;
            Team team = session.account.team;
            session.reply(msg, new Response());
            if (team == null || team.matching || request.tId < 1 || request.tId > team.sides || request.pos < 1
                || request.pos > World.modeSeats(team.battleType) || team.at(request.tId, request.pos) != null)
            {
                return;
            }
            TeamUser self = team.find(session.account.uid);
            self.user.tId = request.tId;
            self.user.pos = request.pos;
            world.pushTeamList(team);
        }

        private static void teamReady(World world, Session session, Message msg)
        {
            Team team = session.account.team;
            session.reply(msg, new Response());
            if (team != null)
            {
                team.find(session.account.uid).isReady = true;
                world.pushTeamList(team);
            }
        }

        /// <summary>
        /// The leader starts matching once every other player is ready; every player is told
        /// TeamBeginMatch (the countdown), then MatchBattleInfo when the battle is made.
        /// </summary>
        private static void teamBeginMatch(World world, Session session, Message msg)
        {
            Team team = leaderTeam(session.account);
            if (team == null || team.matching || team.users.Exists(u => !u.isReady && !u.isLeader))
            {
                Console.WriteLine("game: {0} cannot start matching", session.account.uid);
                return;
            }
            session.reply(msg, new Response());
            foreach (Account account in world.teamAccounts(team))
            {
                if (account != session.account)
                {
                    account.session.push(MSG.TeamBeginMatch, new Response());
                }
            }
            world.beginMatch(team);
        }

        private static void teamDelMatch(World world, Session session, Message msg)
        {
            if (session.account.team != null)
            {
                world.stopMatching(session.account.team, session.account);
            }
            session.reply(msg, new Response());
        }

        /// <summary>
        /// The client entering its matched battle; nothing is spent.
        /// </summary>
        private static void battleStart(World world, Session session, Message msg)
        {
            if (msg.request.battleStartRequest.battleId != session.account.battleId)
            {
                Console.WriteLine("game: {0} started battle {1}, not its own", session.account.uid, msg.request.battleStartRequest.battleId);
                return;
            }
            Response response = new Response();
            response.battleStartResponse = new BattleStartResponse();
            session.reply(msg, response);
        }

        /// <summary>
        /// The account's team if it leads it, else null.
        /// </summary>
        private static Team leaderTeam(Account account)
        {
            Team team = account.team;
            return team != null && team.find(account.uid).isLeader ? team : null;
        }
    }
}
