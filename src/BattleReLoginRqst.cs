using protocol;

/// <summary>
/// 战斗掉线重连后连接Login<br/>
/// Request
/// <pre>
/// message BattleReLoginRequest {
///     int64 battleId = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message BattleReLoginResponse {
///     Response response = 1;
///     int64 battleId = 2;
///     //服务器系统毫秒时间戳
///     int64 serverNowSendTime = 3;
///     repeated BattleInfo relive = 4;
///     repeated BattleUserInfo blueUserInfo = 5;
///     repeated BattleUserInfo purpleUserInfo = 6;
///     int32 fightSourcre = 7;
///     int32 friendlyfightSourcre = 8;
///     BossBattleMatchInfo bossInfo = 9;
///     repeated BattleMsg frames = 10;
/// }</pre>
/// </summary>
public class BattleReLoginRqst : BaseRqst
{
	public BattleReLoginRqst(long battleId) : base(MSG.BattleReLogin) {
		request = new Request();
		BattleReLoginRequest body = new BattleReLoginRequest();
		// Used after a reconnect. The reply adds the frames and relive data needed to resume.
		body.battleId = battleId;
		this.request.battleReLoginRequest = body;
	}
}
