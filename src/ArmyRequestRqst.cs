using protocol;

/// <summary>
/// 发布军团科技捐赠请求<br/>
/// Request
/// <pre>
/// message ArmyRequestRequest {
/// 	//具体需求配置
/// 	int32 armyGoodId = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyRequestResponse {
///     Response response = 1;
///     ArmyGood info = 2;//军团需求信息
/// }</pre>
/// </summary>
public class ArmyRequestRqst : BaseRqst
{
	/// <summary>
	/// armyGoodId selects the configured need being posted.
	/// </summary>
	public ArmyRequestRqst(int armyGoodId) : base(MSG.ArmyRequest) {
		request = new Request();
		ArmyRequestRequest body = new ArmyRequestRequest();
		body.armyGoodId = armyGoodId;
		this.request.armyRequestRequest = body;
	}
}
