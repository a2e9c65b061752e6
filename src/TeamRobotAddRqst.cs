/// <summary>
/// Builds a MSG.TeamRobotAdd request carrying only tId in its TeamRobotAddRequest.
/// </summary>
public class TeamRobotAddRqst : BaseRqst
{
    public TeamRobotAddRqst(int tId) : base(protocol.MSG.TeamRobotAdd)
    {
        request = new protocol.Request();
        protocol.TeamRobotAddRequest teamRobotAddRequest = new protocol.TeamRobotAddRequest();
        teamRobotAddRequest.tId = tId;

        request.teamRobotAddRequest = teamRobotAddRequest;
    }
}
