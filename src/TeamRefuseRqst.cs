/// <summary>
/// Puts the applicant's uid and the team id into a TeamRefuseRequest under MSG.TeamRefuse.
/// </summary>
public class TeamRefuseRqst : BaseRqst
{
    public TeamRefuseRqst(string applyUid, long teamId) : base(protocol.MSG.TeamRefuse)
    {
        request = new protocol.Request();
        protocol.TeamRefuseRequest teamRefuseRequest = new protocol.TeamRefuseRequest();
        teamRefuseRequest.applyUid = applyUid;
        teamRefuseRequest.teamId = teamId;

        request.teamRefuseRequest = teamRefuseRequest;
    }
}
