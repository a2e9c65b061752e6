using System.Collections.Generic;
using protocol;

/// <summary>
/// 上传战斗数据<br/>
/// Request
/// <pre>
/// message BattleSyncRequest {
/// 	int64 battleId = 1;
/// 	//上传战斗数据
/// 	repeated BattleMsg msgs = 2;
/// }</pre>
/// 
/// Response
/// <pre>
/// message BattleSyncResponse {
///     Response response = 1;
/// }</pre>
/// </summary>
public class BattleSyncRqst : BaseRqst
{
	public BattleSyncRqst(long battleId, List<BattleMsg> msgs) : base(MSG.BattleSync) {
		request = new Request();
		BattleSyncRequest body = new BattleSyncRequest();
		body.battleId = battleId;
		// The messages are appended in list order.
		body.msgs.AddRange(msgs);
		this.request.battleSyncRequest = body;
	}
}
