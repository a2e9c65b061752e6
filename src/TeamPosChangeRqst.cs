/// <summary>
/// Sets tId and the target pos on a TeamPosChangeRequest attached to a request tagged
/// MSG.TeamPosChange.
/// </summary>
public class TeamPosChangeRqst : BaseRqst
{
    public TeamPosChangeRqst(int tId, int pos) : base(protocol.MSG.TeamPosChange)
    {
        request = new protocol.Request();
        protocol.TeamPosChangeRequest teamPosChangeRequest = new protocol.TeamPosChangeRequest();
        teamPosChangeRequest.tId = tId;
        teamPosChangeRequest.pos = pos;

        request.teamPosChangeRequest = teamPosChangeRequest;
    }
}
