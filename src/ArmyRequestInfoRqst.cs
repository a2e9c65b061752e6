using protocol;

/// <summary>
/// 需求详情<br/>
/// Request
/// <pre>
/// message ArmyRequestInfoRequest {
/// 	//需求ID
/// 	int32 id = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyRequestInfoResponse {
///     Response response = 1;
///     ArmyGood armyGood = 2;//需求详情
/// }</pre>
/// </summary>
public class ArmyRequestInfoRqst : BaseRqst
{
	/// <summary>
	/// The reply returns the request as an ArmyGood.
	/// </summary>
	public ArmyRequestInfoRqst(int id) : base(MSG.ArmyRequestInfo) {
		request = new Request();
		ArmyRequestInfoRequest body = new ArmyRequestInfoRequest();
		body.id = id;
		this.request.armyRequestInfoRequest = body;
	}
}
