using protocol;

/// <summary>
/// 兑换Code奖励<br/>
/// Request
/// <pre>
/// message ExchangeCodeRequest {
///     //兑换的code
///     string code = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ExchangeCodeResponse {
///     Response response = 1;
///     //兑换奖励物品
///     repeated RewardItem itemList = 2;
/// }</pre>
/// </summary>
public class ExchangeCodeRqst : BaseRqst
{
	public ExchangeCodeRqst(string code) : base(MSG.ExchangeCode) {
		request = new Request();
		ExchangeCodeRequest body = new ExchangeCodeRequest();
		// code is the redeem code. The reply lists the rewarded items.
		body.code = code;
		this.request.exchangeCodeRequest = body;
	}
}
