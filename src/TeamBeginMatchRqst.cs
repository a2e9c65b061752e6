/// <summary>
/// Only tags the message as MSG.TeamBeginMatch. No request body is created here.
/// </summary>
public class TeamBeginMatchRqst : BaseRqst
{
    public TeamBeginMatchRqst() : base(protocol.MSG.TeamBeginMatch)
    {
    }
}
