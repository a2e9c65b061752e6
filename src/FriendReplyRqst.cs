using protocol;

/// <summary>
/// 回复好友申请信息<br/>
/// Request
/// <pre>
/// message FriendReplyRequest {
/// 	//fu好友uid
/// 	string friendUid = 1;
/// 	//是否同意好友添加
/// 	bool isAgree = 2;
/// }</pre>
/// 
/// Response
/// <pre>
/// message FriendReplyResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class FriendReplyRqst : BaseRqst
{
	public FriendReplyRqst(string friendUid, bool isAgree) : base(MSG.FriendReply) {
		request = new Request();
		FriendReplyRequest body = new FriendReplyRequest();
		body.friendUid = friendUid;
		// isAgree accepts or rejects the pending request.
		body.isAgree = isAgree;
		this.request.friendReplyRequest = body;
	}
}
