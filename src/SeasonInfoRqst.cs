/// <summary>
/// Builds a MSG.SeasonInfo request whose SeasonInfoRequest carries only the uid passed in.
/// </summary>
public class SeasonInfoRqst : BaseRqst
{
    public SeasonInfoRqst(string uid) : base(protocol.MSG.SeasonInfo)
    {
        request = new protocol.Request();
        protocol.SeasonInfoRequest seasonInfoRequest = new protocol.SeasonInfoRequest();
        seasonInfoRequest.uid = uid;

        request.seasonInfoRequest = seasonInfoRequest;
    }
}
