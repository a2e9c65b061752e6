using protocol;

/// <summary>
/// 删除好友<br/>
/// Request
/// <pre>
/// message FriendDeleteRequest {
/// 	//删除好友uid
/// 	string friendUid = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message FriendDeleteResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class FriendDeleteRqst : BaseRqst
{
	public FriendDeleteRqst(string friendUid) : base(MSG.FriendDelete) {
		request = new Request();
		FriendDeleteRequest body = new FriendDeleteRequest();
		// friendUid is the friend to remove.
		body.friendUid = friendUid;
		this.request.friendDeleteRequest = body;
	}
}
