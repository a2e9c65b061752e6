using protocol;

/// <summary>
/// 设置职位<br/>
/// Request
/// <pre>
/// message ArmyCommanderSetRequest {
/// 	//设置或者转让UID
/// 	string setUid = 1;
/// 	//设置才有
/// 	int32 commander = 2;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyCommanderSetResponse {
///     Response response = 1;//
///     int32 commander = 2;//设置才有
/// }</pre>
/// </summary>
public class ArmyCommanderSetRqst : BaseRqst
{
	/// <summary>
	/// commander is used only when setting a post. A transfer sends setUid alone.
	/// </summary>
	public ArmyCommanderSetRqst(string setUid, int commander) : base(MSG.ArmyCommanderSet) {
		request = new Request();
		ArmyCommanderSetRequest body = new ArmyCommanderSetRequest();
		body.setUid = setUid;
		body.commander = commander;
		this.request.armyCommanderSetRequest = body;
	}
}
