using protocol;

/// <summary>
/// 领取贡献值礼盒<br/>
/// Request
/// <pre>
/// message ArmyDevoteRewardRequest {
/// 	//贡献值礼盒ID
/// 	int32 id = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyDevoteRewardResponse {
///     Response response = 1;
///     repeated CommonItem itemList = 2;//礼盒列表
/// }</pre>
/// </summary>
public class ArmyDevoteRewardRqst : BaseRqst
{
	/// <summary>
	/// id names the contribution gift box to claim.
	/// </summary>
	public ArmyDevoteRewardRqst(int id) : base(MSG.ArmyDevoteReward) {
		request = new Request();
		ArmyDevoteRewardRequest body = new ArmyDevoteRewardRequest();
		body.id = id;
		this.request.armyDevoteRewardRequest = body;
	}
}
