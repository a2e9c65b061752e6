using protocol;

/// <summary>
/// 获取后续战斗数据<br/>
/// Request
/// <pre>
/// message BattleFrameListRequest {
/// 	int64 battleId = 1;
/// 	//下一条消息ID
/// 	int32 startFrameId = 2;
/// 	//每次limit条
/// 	int32 limit = 3;
/// }</pre>
/// 
/// Response
/// <pre>
/// message BattleFrameListResponse {
///     Response response = 1;
///     //目前战斗最新的serverFrameId
///     int32 nextFrameId = 2;
///     repeated BattleMsg msgs = 3;//单帧中的消息
/// }</pre>
/// </summary>
public class BattleFrameListRqst : BaseRqst
{
	public BattleFrameListRqst(long battleId, int startFrameId, int limit) : base(MSG.BattleFrameList) {
		request = new Request();
		BattleFrameListRequest body = new BattleFrameListRequest();
		body.battleId = battleId;
		// startFrameId is the next message id wanted and limit caps the batch. The reply's
		// nextFrameId gives the latest server frame.
		body.startFrameId = startFrameId;
		body.limit = limit;
		this.request.battleFrameListRequest = body;
	}
}
