using protocol;

/// <summary>
/// 获取召集令排行榜<br/>
/// Request
/// <pre>
/// message ArmyRankListRequest {
/// 	//排行开始名次
/// 	int32 startRank = 1;
/// 	//排行结束名次
/// 	int32 endRank = 2;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyRankListResponse {
///     Response response = 1;
///     repeated Army armyList = 2;//军团列表
/// }</pre>
/// </summary>
public class ArmyRankListRqst : BaseRqst
{
	/// <summary>
	/// startRank and endRank bound the page of the army ranking.
	/// </summary>
	public ArmyRankListRqst(int startRank, int endRank) : base(MSG.ArmyRankList) {
		request = new Request();
		ArmyRankListRequest body = new ArmyRankListRequest();
		body.startRank = startRank;
		body.endRank = endRank;
		this.request.armyRankListRequest = body;
	}
}
