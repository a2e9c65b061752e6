/// <summary>
/// Sets a single integer key on a MarkSetRequest sent under MSG.MarkSet.
/// </summary>
public class MarkSetRqst : BaseRqst
{
    public MarkSetRqst(int key) : base(protocol.MSG.MarkSet)
    {
        request = new protocol.Request();
        protocol.MarkSetRequest markSetRequest = new protocol.MarkSetRequest();
        markSetRequest.key = key;

        request.markSetRequest = markSetRequest;
    }
}
