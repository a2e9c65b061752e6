/// <summary>
/// Copies the rank type, sub type and the startRank to endRank range into a RankListRequest on a
/// new request tagged MSG.RankList.
/// </summary>
public class RankListRqst : BaseRqst
{
    public RankListRqst(protocol.RANK_TYPE rankType, int rankSubType, int startRank, int endRank) : base(protocol.MSG.RankList)
    {
        request = new protocol.Request();
        protocol.RankListRequest rankListRequest = new protocol.RankListRequest();
        rankListRequest.rankType = rankType;
        rankListRequest.rankSubType = rankSubType;
        rankListRequest.startRank = startRank;
        rankListRequest.endRank = endRank;

        request.rankListRequest = rankListRequest;
    }
}
