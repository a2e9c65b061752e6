using protocol;

/// <summary>
/// 更新召集令乐符信息<br/>
/// Request
/// <pre>
/// message ArmySetIconTextRequest {
/// 	//召集令乐符信息
/// 	string text = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmySetIconTextResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ArmySetIconTextRqst : BaseRqst
{
	/// <summary>
	/// text replaces the army's icon text. The reply has no payload.
	/// </summary>
	public ArmySetIconTextRqst(string text) : base(MSG.ArmySetIconText) {
		request = new Request();
		ArmySetIconTextRequest body = new ArmySetIconTextRequest();
		body.text = text;
		this.request.armySetIconTextRequest = body;
	}
}
