/// <summary>
/// Places the chosen vipShowLevel into a VipShowLevelSetRequest on a request tagged
/// MSG.VipShowLevelSet.
/// </summary>
public class VipShowLevelSetRqst : BaseRqst
{
    public VipShowLevelSetRqst(int vipShowLevel) : base(protocol.MSG.VipShowLevelSet)
    {
        request = new protocol.Request();
        protocol.VipShowLevelSetRequest vipShowLevelSetRequest = new protocol.VipShowLevelSetRequest();
        vipShowLevelSetRequest.vipShowLevel = vipShowLevel;

        request.vipShowLevelSetRequest = vipShowLevelSetRequest;
    }
}
