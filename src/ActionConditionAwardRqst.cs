using protocol;

/// <summary>
/// 领取奖励<br/>
/// Request
/// <pre>
/// message ActionConditionAwardRequest {
///     int32 actId = 1;//活动Id
///     int32 subId = 2;//活动奖励关联id
/// }</pre>
/// 
/// Response
/// <pre>
/// message ActionConditionAwardResponse {
///     Response response = 1;
///     repeated CommonItem itemList = 2;//携带奖励
/// }</pre>
/// </summary>
public class ActionConditionAwardRqst : BaseRqst
{
	/// <summary>
	/// actId and subId together identify one reward row of an activity.
	/// </summary>
	public ActionConditionAwardRqst(int actId, int subId) : base(MSG.ActionConditionAward) {
		request = new Request();
		ActionConditionAwardRequest body = new ActionConditionAwardRequest();
		body.actId = actId;
		body.subId = subId;
		this.request.actionConditionAwardRequest = body;
	}
}
