using protocol;

/// <summary>
/// 聊天黑名单删除<br/>
/// Request
/// <pre>
/// message ChatBlackListRemoveRequest {
/// 	//黑名单uid
/// 	string blackUid = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ChatBlackListRemoveResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ChatBlackListRemoveRqst : BaseRqst
{
	public ChatBlackListRemoveRqst(string blackUid) : base(MSG.ChatBlackListRemove) {
		request = new Request();
		ChatBlackListRemoveRequest body = new ChatBlackListRemoveRequest();
		// blackUid is the user taken off the chat blacklist.
		body.blackUid = blackUid;
		this.request.chatBlackListRemoveRequest = body;
	}
}
