using protocol;

/// <summary>
/// 申请好友<br/>
/// Request
/// <pre>
/// message FriendApplyRequest {
/// 	//申请添加好友uid
/// 	string friendUid = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message FriendApplyResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class FriendApplyRqst : BaseRqst
{
	public FriendApplyRqst(string friendUid) : base(MSG.FriendApply) {
		request = new Request();
		FriendApplyRequest body = new FriendApplyRequest();
		// friendUid is the player receiving the friend request.
		body.friendUid = friendUid;
		this.request.friendApplyRequest = body;
	}
}
