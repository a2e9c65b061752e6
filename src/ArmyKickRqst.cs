using protocol;

/// <summary>
/// 踢出成员<br/>
/// Request
/// <pre>
/// message ArmyKickRequest {
/// 	//被踢UID
/// 	string kickUid = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyKickResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ArmyKickRqst : BaseRqst
{
	/// <summary>
	/// kickUid is the member to remove. The reply has no payload.
	/// </summary>
	public ArmyKickRqst(string kickUid) : base(MSG.ArmyKick) {
		request = new Request();
		ArmyKickRequest body = new ArmyKickRequest();
		body.kickUid = kickUid;
		this.request.armyKickRequest = body;
	}
}
