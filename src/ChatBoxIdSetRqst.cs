using protocol;

/// <summary>
/// 聊天框设置<br/>
/// Request
/// <pre>
/// message ChatBoxIdSetRequest {
/// 	//聊天框id
/// 	int32 id = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ChatBoxIdSetResponse {
///     Response response = 1;
/// }</pre>
/// </summary>
public class ChatBoxIdSetRqst : BaseRqst
{
	public ChatBoxIdSetRqst(int id) : base(MSG.ChatBoxIdSet) {
		request = new Request();
		ChatBoxIdSetRequest body = new ChatBoxIdSetRequest();
		// id selects the chat frame.
		body.id = id;
		this.request.chatBoxIdSetRequest = body;
	}
}
