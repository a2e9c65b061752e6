using System.Collections.Generic;
using protocol;

/// <summary>
/// 战斗最终结算<br/>
/// Request
/// <pre>
/// message BattleFinishRequest {
///     int64 battleId = 1;
///     //是否除个人以外，其他人均已提交
///     bool isAllFinish = 2;
///     repeated BattleRecordUser battleRecordUserList = 3;//阵营不同玩家战斗数据
///     bool needSendMail = 4;
/// }</pre>
/// 
/// Response
/// <pre>
/// message BattleFinishResponse {
///     //仅在isAllFinish为false时用到 （和最终结果是否是相同的）
///     Response response = 1;
///     BattleFinishInfo battleFinishInfo = 2;//战后数据
/// }</pre>
/// </summary>
public class BattleFinishRqst : BaseRqst
{
	public BattleFinishRqst(long battleId, bool isAllFinish, List<BattleRecordUser> battleRecordUserList, bool needSendMail) : base(MSG.BattleFinish) {
		request = new Request();
		BattleFinishRequest body = new BattleFinishRequest();
		body.battleId = battleId;
		// isAllFinish tells the server whether everyone else has already submitted. The reply's
		// comparison applies only when it is false.
		body.isAllFinish = isAllFinish;
		body.battleRecordUserList.AddRange(battleRecordUserList);
		body.needSendMail = needSendMail;
		this.request.battleFinishRequest = body;
	}
}
