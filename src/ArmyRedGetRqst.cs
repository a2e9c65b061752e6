using protocol;

/// <summary>
/// 领取军团红包<br/>
/// Request
/// <pre>
/// message ArmyRedGetRequest {
/// 	//红包ID
/// 	int32 id = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyRedGetResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ArmyRedGetRqst : BaseRqst
{
	/// <summary>
	/// id names the red packet to claim. The reply has no payload.
	/// </summary>
	public ArmyRedGetRqst(int id) : base(MSG.ArmyRedGet) {
		request = new Request();
		ArmyRedGetRequest body = new ArmyRedGetRequest();
		body.id = id;
		this.request.armyRedGetRequest = body;
	}
}
