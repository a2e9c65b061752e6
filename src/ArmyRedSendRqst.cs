using protocol;

/// <summary>
/// 军团发红包<br/>
/// Request
/// <pre>
/// message ArmyRedSendRequest {
/// 	//序号0小文红包 1大红包
/// 	int32 index = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyRedSendResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ArmyRedSendRqst : BaseRqst
{
	/// <summary>
	/// index is 0 for the small packet and 1 for the big one.
	/// </summary>
	public ArmyRedSendRqst(int index) : base(MSG.ArmyRedSend) {
		request = new Request();
		ArmyRedSendRequest body = new ArmyRedSendRequest();
		body.index = index;
		this.request.armyRedSendRequest = body;
	}
}
