using protocol;

/// <summary>
/// 标记为紧急需要<br/>
/// Request
/// <pre>
/// message ArmyRequestHelpRequest {
/// 	//需求ID
/// 	int32 id = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyRequestHelpResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ArmyRequestHelpRqst : BaseRqst
{
	/// <summary>
	/// id names an existing request to flag as urgent.
	/// </summary>
	public ArmyRequestHelpRqst(int id) : base(MSG.ArmyRequestHelp) {
		request = new Request();
		ArmyRequestHelpRequest body = new ArmyRequestHelpRequest();
		body.id = id;
		this.request.armyRequestHelpRequest = body;
	}
}
