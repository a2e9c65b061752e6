/*
 * Builds a MSG.TeamApply request from the uid being applied to, the team id, and the battle and
 * team types. All four are copied unchanged into a TeamApplyRequest.
 */
using protocol;


public class TeamApplyRqst : BaseRqst
{
    public TeamApplyRqst(string byApplyUid, long teamId, BATTLE_TYPE battleType, TEAM_TYPE teamType) : base(protocol.MSG.TeamApply)
    {
        request = new protocol.Request();
        protocol.TeamApplyRequest teamApplyRequest = new protocol.TeamApplyRequest();
        teamApplyRequest.byApplyUid = byApplyUid;
        teamApplyRequest.teamId = teamId;
        teamApplyRequest.battleType = battleType;
        teamApplyRequest.teamType = teamType;

        request.teamApplyRequest = teamApplyRequest;
    }
}
