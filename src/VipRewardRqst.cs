/// <summary>
/// Sets the VIP level and the isNormalGift flag on a VipRewardRequest under MSG.VipReward.
/// </summary>
public class VipRewardRqst : BaseRqst
{
    public VipRewardRqst(int vipLevel, bool isNormalGift) : base(protocol.MSG.VipReward)
    {
        request = new protocol.Request();
        protocol.VipRewardRequest vipRewardRequest = new protocol.VipRewardRequest();
        vipRewardRequest.vipLevel = vipLevel;
        vipRewardRequest.isNormalGift = isNormalGift;

        request.vipRewardRequest = vipRewardRequest;
    }
}
