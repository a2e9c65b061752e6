/// <summary>
/// Carries a single awardId in a WeAwardReceiveRequest attached to a new request tagged
/// MSG.WeAwardReceive.
/// </summary>
public class WeAwardReceiveRqst : BaseRqst
{
    public WeAwardReceiveRqst(int awardId) : base(protocol.MSG.WeAwardReceive)
    {
        request = new protocol.Request();
        protocol.WeAwardReceiveRequest weAwardReceiveRequest = new protocol.WeAwardReceiveRequest();
        weAwardReceiveRequest.awardId = awardId;

        request.weAwardReceiveRequest = weAwardReceiveRequest;
    }
}
