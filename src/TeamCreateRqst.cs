/// <summary>
/// Fills a TeamCreateRequest with the battle type, team type and client version string, on a new
/// request tagged MSG.TeamCreate.
/// </summary>
public class TeamCreateRqst : BaseRqst
{
    public TeamCreateRqst(protocol.BATTLE_TYPE battleType, protocol.TEAM_TYPE teamType, string clientVersion) : base(protocol.MSG.TeamCreate)
    {
        request = new protocol.Request();
        protocol.TeamCreateRequest teamCreateRequest = new protocol.TeamCreateRequest();
        teamCreateRequest.battleType = battleType;
        teamCreateRequest.teamType = teamType;
        teamCreateRequest.clientVersion = clientVersion;

        request.teamCreateRequest = teamCreateRequest;
    }
}
