using protocol;

/// <summary>
/// 聊天文本检测<br/>
/// Request
/// <pre>
/// message ChatTextCheckRequest {
/// 	//文本检测
/// 	string text = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ChatTextCheckResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ChatTextCheckRqst : BaseRqst
{
	public ChatTextCheckRqst(string text) : base(MSG.ChatTextCheck) {
		request = new Request();
		ChatTextCheckRequest body = new ChatTextCheckRequest();
		// Checks the text only. The reply carries no payload.
		body.text = text;
		this.request.chatTextCheckRequest = body;
	}
}
