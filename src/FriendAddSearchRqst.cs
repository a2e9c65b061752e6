using protocol;

/// <summary>
/// 搜索好友<br/>
/// Request
/// <pre>
/// message FriendAddSearchRequest {
/// 	//搜索内容
/// 	string keyword = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message FriendAddSearchResponse {
///     Response response = 1;
///     FriendSimpleInfo friendSimpleInfo = 2;
/// }</pre>
/// </summary>
public class FriendAddSearchRqst : BaseRqst
{
	public FriendAddSearchRqst(string keyword) : base(MSG.FriendAddSearch) {
		request = new Request();
		FriendAddSearchRequest body = new FriendAddSearchRequest();
		// keyword is the search text. The reply holds at most one match.
		body.keyword = keyword;
		this.request.friendAddSearchRequest = body;
	}
}
