using protocol;

/// <summary>
/// 聊天黑名单添加<br/>
/// Request
/// <pre>
/// message ChatBlackListAddRequest {
/// 	//黑名单uid
/// 	string blackUid = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ChatBlackListAddResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ChatBlackListAddRqst : BaseRqst
{
	public ChatBlackListAddRqst(string blackUid) : base(MSG.ChatBlackListAdd) {
		request = new Request();
		ChatBlackListAddRequest body = new ChatBlackListAddRequest();
		// blackUid is the user added to the chat blacklist.
		body.blackUid = blackUid;
		this.request.chatBlackListAddRequest = body;
	}
}
