/// <summary>
/// Copies tId and pos into a TeamRobotRemoveRequest on a new protocol.Request tagged
/// MSG.TeamRobotRemove.
/// </summary>
public class TeamRobotRemoveRqst : BaseRqst
{
    public TeamRobotRemoveRqst(int tId, int pos) : base(protocol.MSG.TeamRobotRemove)
    {
        request = new protocol.Request();
        protocol.TeamRobotRemoveRequest teamRobotRemoveRequest = new protocol.TeamRobotRemoveRequest();
        teamRobotRemoveRequest.tId = tId;
        teamRobotRemoveRequest.pos = pos;

        request.teamRobotRemoveRequest = teamRobotRemoveRequest;
    }
}
