using protocol;

/// <summary>
/// 查询活动奖励<br/>
/// Request
/// <pre>
/// message ActionConditionListRequest {
///     //活动ID
///     int32 actId = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ActionConditionListResponse {
///     Response response = 1;
///     //活动ID
///     int32 actId = 2;
///     //活动状态
///     int32 status = 3;
///     repeated ActionConditionInfo infoList = 4;
/// }</pre>
/// </summary>
public class ActionConditionListRqst : BaseRqst
{
	/// <summary>
	/// The reply echoes actId along with the activity status and condition list.
	/// </summary>
	public ActionConditionListRqst(int actId) : base(MSG.ActionConditionList) {
		request = new Request();
		ActionConditionListRequest body = new ActionConditionListRequest();
		body.actId = actId;
		this.request.actionConditionListRequest = body;
	}
}
