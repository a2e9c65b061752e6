using protocol;

/// <summary>
/// 红包详情<br/>
/// Request
/// <pre>
/// message ArmyRedInfoRequest {
/// 	//红包ID
/// 	int32 id = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyRedInfoResponse {
///     Response response = 1;
///     ArmyRedInfo armyRedInfo = 2;//红包详情
/// }</pre>
/// </summary>
public class ArmyRedInfoRqst : BaseRqst
{
	/// <summary>
	/// The reply carries the packet's details in armyRedInfo.
	/// </summary>
	public ArmyRedInfoRqst(int id) : base(MSG.ArmyRedInfo) {
		request = new Request();
		ArmyRedInfoRequest body = new ArmyRedInfoRequest();
		body.id = id;
		this.request.armyRedInfoRequest = body;
	}
}
