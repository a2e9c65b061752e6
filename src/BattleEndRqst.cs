using System.Collections.Generic;
using protocol;

/// <summary>
/// 战斗结束<br/>
/// Request
/// <pre>
/// message BattleEndRequest {
///     BATTLE_TYPE battleType = 1;
///     TEAM_TYPE teamType = 2;//队伍类型
///     repeated BattleRecordUser battleRecordUserList = 3;//阵营不同玩家战斗数据
/// }</pre>
/// 
/// Response
/// <pre>
/// message BattleEndResponse {
///     Response response = 1;
/// }</pre>
/// </summary>
public class BattleEndRqst : BaseRqst
{
	public BattleEndRqst(BATTLE_TYPE battleType, TEAM_TYPE teamType, List<BattleRecordUser> battleRecordUserList) : base(MSG.BattleEnd) {
		request = new Request();
		BattleEndRequest body = new BattleEndRequest();
		body.battleType = battleType;
		body.teamType = teamType;
		// The per-player records are appended to the repeated field.
		body.battleRecordUserList.AddRange(battleRecordUserList);
		this.request.battleEndRequest = body;
	}
}
