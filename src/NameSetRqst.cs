/// <summary>
/// Carries the requested name string unchanged in a NameSetRequest under MSG.NameSet.
/// </summary>
public class NameSetRqst : BaseRqst
{
    public NameSetRqst(string name) : base(protocol.MSG.NameSet)
    {
        request = new protocol.Request();
        protocol.NameSetRequest nameSetRequest = new protocol.NameSetRequest();
        nameSetRequest.name = name;

        request.nameSetRequest = nameSetRequest;
    }
}
