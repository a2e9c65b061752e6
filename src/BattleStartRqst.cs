using protocol;

/// <summary>
/// 开始战斗<br/>
/// Request
/// <pre>
/// message BattleStartRequest {
///     int64 battleId = 1;
///     bool isBattleWithFriend = 2;
///     int32 heroId = 3;
///     int32 skinId = 4;
/// }</pre>
/// 
/// Response
/// <pre>
/// message BattleStartResponse {
///     Response response = 1;
/// }</pre>
/// </summary>
public class BattleStartRqst : BaseRqst
{
	public BattleStartRqst(long battleId, bool isBattleWithFriend, int heroId, int skinId) : base(MSG.BattleStart) {
		request = new Request();
		BattleStartRequest body = new BattleStartRequest();
		// heroId and skinId set what the player enters the battle with.
		body.battleId = battleId;
		body.isBattleWithFriend = isBattleWithFriend;
		body.heroId = heroId;
		body.skinId = skinId;
		this.request.battleStartRequest = body;
	}
}
