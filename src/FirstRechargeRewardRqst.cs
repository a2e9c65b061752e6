using protocol;

/// <summary>
/// 领取首充礼包<br/>
/// Request
/// <pre>
/// message FirstRechargeRewardRequest {
///     int32 index = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message FirstRechargeRewardResponse {
///     Response response = 1;
///     repeated CommonItem itemList = 2;
/// }</pre>
/// </summary>
public class FirstRechargeRewardRqst : BaseRqst
{
	public FirstRechargeRewardRqst(int index) : base(MSG.FirstRechargeReward) {
		request = new Request();
		FirstRechargeRewardRequest body = new FirstRechargeRewardRequest();
		// index picks which first-recharge package to claim.
		body.index = index;
		this.request.firstRechargeRewardRequest = body;
	}
}
