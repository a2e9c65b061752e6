using protocol;

/// <summary>
/// 查看名次之前的名次列表<br/>
/// Request
/// <pre>
/// message ArenaSubRankListRequest {
/// 	//排行名次类型
/// 	RANK_TYPE rankType = 1;
/// 	//分类类型
/// 	int32 subType = 2;
/// 	//是否显示我附近的
/// 	bool isShowMyNear = 3;
/// 	//排行开始名次
/// 	int32 startRank = 4;
/// 	//排行结束名次
/// 	int32 endRank = 5;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArenaSubRankListResponse {
///     Response response = 1;
///     //排行名次类型
///     RANK_TYPE rankType = 2;
///     //分类类型
///     int32 subType = 3;
///     repeated ArenaSubRankInfo subRankInfoList = 5;
///     //该查询类型最大排名
///     int32 maxRank = 4;
///     //服务器发送时间
///     int64 nowSendTime = 6;
/// }</pre>
/// </summary>
public class ArenaSubRankListRqst : BaseRqst
{
	/// <summary>
	/// startRank and endRank bound the page unless isShowMyNear asks for the player's neighbourhood
	/// instead. The reply's maxRank gives the upper bound for paging.
	/// </summary>
	public ArenaSubRankListRqst(RANK_TYPE rankType, int subType, bool isShowMyNear, int startRank, int endRank) : base(MSG.ArenaSubRankList) {
		request = new Request();
		ArenaSubRankListRequest body = new ArenaSubRankListRequest();
		body.rankType = rankType;
		body.subType = subType;
		body.isShowMyNear = isShowMyNear;
		body.startRank = startRank;
		body.endRank = endRank;
		this.request.arenaSubRankListRequest = body;
	}
}
