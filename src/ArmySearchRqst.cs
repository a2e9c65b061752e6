using protocol;

/// <summary>
/// 搜索军团召集令<br/>
/// Request
/// <pre>
/// message ArmySearchRequest {
/// 	//搜索条件
/// 	string searchName = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmySearchResponse {
///     Response response = 1;
///     Army army = 2;//授权结果
/// }</pre>
/// </summary>
public class ArmySearchRqst : BaseRqst
{
	/// <summary>
	/// searchName is the search condition. The reply holds at most one army.
	/// </summary>
	public ArmySearchRqst(string searchName) : base(MSG.ArmySearch) {
		request = new Request();
		ArmySearchRequest body = new ArmySearchRequest();
		body.searchName = searchName;
		this.request.armySearchRequest = body;
	}
}
