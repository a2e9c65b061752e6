using protocol;

/// <summary>
/// 查看成就等级信息<br/>
/// Request
/// <pre>
/// message AchievementLevelListRequest {
///     //玩家UID
///     string uid = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message AchievementLevelListResponse {
///     Response response = 1;
///     repeated AchievementLevelInfo info = 2;
/// }</pre>
/// </summary>
public class AchievementLevelListRqst : BaseRqst
{
	/// <summary>
	/// uid selects whose achievement levels are returned.
	/// </summary>
	public AchievementLevelListRqst(string uid) : base(MSG.AchievementLevelList) {
		request = new Request();
		AchievementLevelListRequest body = new AchievementLevelListRequest();
		body.uid = uid;
		this.request.achievementLevelListRequest = body;
	}
}
