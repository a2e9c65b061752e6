using protocol;

/// <summary>
/// 领取成就奖励<br/>
/// Request
/// <pre>
/// message AchievementRewardRequest {
///     int32 achievementId = 1;//成就id
/// }</pre>
/// 
/// Response
/// <pre>
/// message AchievementRewardResponse {
///     Response response = 1;
///     repeated CommonItem itemList = 2;//领取奖励
/// }</pre>
/// </summary>
public class AchievementRewardRqst : BaseRqst
{
	/// <summary>
	/// The reply carries the granted items in itemList.
	/// </summary>
	public AchievementRewardRqst(int achievementId) : base(MSG.AchievementReward) {
		request = new Request();
		AchievementRewardRequest body = new AchievementRewardRequest();
		body.achievementId = achievementId;
		this.request.achievementRewardRequest = body;
	}
}
