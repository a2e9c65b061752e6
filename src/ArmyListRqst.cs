using protocol;

/// <summary>
/// 拉取推荐召集令列表<br/>
/// Request
/// <pre>
/// message ArmyListRequest {
/// 	//起始索引
/// 	int32 start = 1;
/// 	//截止索引
/// 	int32 end = 2;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyListResponse {
///     Response response = 1;
///     repeated Army armyList = 2;//召集令列表
/// }</pre>
/// </summary>
public class ArmyListRqst : BaseRqst
{
	/// <summary>
	/// start and end are list indexes bounding the recommended page.
	/// </summary>
	public ArmyListRqst(int start, int end) : base(MSG.ArmyList) {
		request = new Request();
		ArmyListRequest body = new ArmyListRequest();
		body.start = start;
		body.end = end;
		this.request.armyListRequest = body;
	}
}
