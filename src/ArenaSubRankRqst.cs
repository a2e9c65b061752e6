using protocol;

/// <summary>
/// 查看自己的名次信息<br/>
/// Request
/// <pre>
/// message ArenaSubRankRequest {
/// 	//排行名次类型
/// 	RANK_TYPE rankType = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArenaSubRankResponse {
///     Response response = 1;
///     //排行名次类型
///     RANK_TYPE rankType = 2;
///     //详细排行信息
///     repeated ArenaSubRankInfo subRankInfoList = 3;//
/// }</pre>
/// </summary>
public class ArenaSubRankRqst : BaseRqst
{
	/// <summary>
	/// The reply lists the player's own rank entries for this rank type.
	/// </summary>
	public ArenaSubRankRqst(RANK_TYPE rankType) : base(MSG.ArenaSubRank) {
		request = new Request();
		ArenaSubRankRequest body = new ArenaSubRankRequest();
		body.rankType = rankType;
		this.request.arenaSubRankRequest = body;
	}
}
