using protocol;

/// <summary>
/// 领取奖励<br/>
/// Request
/// <pre>
/// message AchievementLevelAwardRequest {
///     int32 achievementlevId = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message AchievementLevelAwardResponse {
///     Response response = 1;
///     AchievementLevelInfo info = 2;
///     repeated CommonItem itemList = 3;
/// }</pre>
/// </summary>
public class AchievementLevelAwardRqst : BaseRqst
{
	/// <summary>
	/// Every request here follows the same pattern: the body field set on Request must match the
	/// MSG id passed to the base.
	/// </summary>
	public AchievementLevelAwardRqst(int achievementlevId) : base(MSG.AchievementLevelAward) {
		request = new Request();
		AchievementLevelAwardRequest body = new AchievementLevelAwardRequest();
		body.achievementlevId = achievementlevId;
		this.request.achievementLevelAwardRequest = body;
	}
}
