using protocol;

/// <summary>
/// 战斗开始Login<br/>
/// Request
/// <pre>
/// message BattleLoginRequest {
///     int64 battleId = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message BattleLoginResponse {
///     Response response = 1;
///     int64 battleId = 2;
///     //服务器系统毫秒时间戳
///     int64 serverNowSendTime = 3;
///     int32 fightSourcre = 4;
///     int32 friendlyfightSourcre = 5;
///     BossBattleMatchInfo bossInfo = 6;
///     repeated protocol.BattleUserInfo blueUserInfo = 7;
///     repeated protocol.BattleUserInfo purpleUserInfo = 8;
/// }</pre>
/// </summary>
public class BattleLoginRqst : BaseRqst
{
	public BattleLoginRqst(long battleId) : base(MSG.BattleLogin) {
		request = new Request();
		BattleLoginRequest body = new BattleLoginRequest();
		// The reply carries the server's millisecond clock and both teams' user info.
		body.battleId = battleId;
		this.request.battleLoginRequest = body;
	}
}
