using protocol;

/// <summary>
/// 更新召集令宣言<br/>
/// Request
/// <pre>
/// message ArmyNoticeSetRequest {
/// 	//召集令宣言
/// 	string notice = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyNoticeSetResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ArmyNoticeSetRqst : BaseRqst
{
	/// <summary>
	/// Replaces the army declaration text. The reply has no payload.
	/// </summary>
	public ArmyNoticeSetRqst(string notice) : base(MSG.ArmyNoticeSet) {
		request = new Request();
		ArmyNoticeSetRequest body = new ArmyNoticeSetRequest();
		body.notice = notice;
		this.request.armyNoticeSetRequest = body;
	}
}
