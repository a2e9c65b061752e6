/// <summary>
/// Carries the team id and client version in a TeamJoinRequest under MSG.TeamJoin.
/// </summary>
public class TeamJoinRqst : BaseRqst
{
    public TeamJoinRqst(long teamId, string clientVersion) : base(protocol.MSG.TeamJoin)
    {
        request = new protocol.Request();
        protocol.TeamJoinRequest teamJoinRequest = new protocol.TeamJoinRequest();
        teamJoinRequest.teamId = teamId;
        teamJoinRequest.clientVersion = clientVersion;

        request.teamJoinRequest = teamJoinRequest;
    }
}
