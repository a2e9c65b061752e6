using protocol;

/// <summary>
/// 修改召集令名称<br/>
/// Request
/// <pre>
/// message ArmyRenameRequest {
/// 	//召集令名称
/// 	string name = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyRenameResponse {
/// 	Response response = 1;//
/// }</pre>
/// </summary>
public class ArmyRenameRqst : BaseRqst
{
	/// <summary>
	/// The new name goes in name. The reply has no payload.
	/// </summary>
	public ArmyRenameRqst(string name) : base(MSG.ArmyRename) {
		request = new Request();
		ArmyRenameRequest body = new ArmyRenameRequest();
		body.name = name;
		this.request.armyRenameRequest = body;
	}
}
