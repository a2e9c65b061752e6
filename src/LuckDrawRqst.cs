/// <summary>
/// Builds a MSG.LuckDraw request whose only field, multi, is copied from the constructor argument.
/// </summary>
public class LuckDrawRqst : BaseRqst
{
    public LuckDrawRqst(bool multi) : base(protocol.MSG.LuckDraw)
    {
        request = new protocol.Request();
        protocol.LuckDrawRequest luckDrawRequest = new protocol.LuckDrawRequest();
        luckDrawRequest.multi = multi;

        request.luckDrawRequest = luckDrawRequest;
    }
}
