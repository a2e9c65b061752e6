using protocol;

/// <summary>
/// 聊天发送<br/>
/// Request
/// <pre>
/// message ChatSendRequest {
/// 	//聊天类型
/// 	CHAT_Type chatType = 1;
/// 	//发送文本
/// 	string text = 2;
/// 	//私聊uid，用于私聊
/// 	string privateUid = 3;
/// 	//喊话类型
/// 	HORN_Type hornType = 4;
/// 	//是否上全服:0：不上全服 1：上全服
/// 	bool isSendToAll = 5;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ChatSendResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ChatSendRqst : BaseRqst
{
	public ChatSendRqst(CHAT_Type chatType, string text, string privateUid = "", HORN_Type hornType = HORN_Type.NORMAL, bool isSendToAll = false) : base(MSG.ChatSend) {
		request = new Request();
		ChatSendRequest body = new ChatSendRequest();
		body.chatType = chatType;
		body.text = text;
		body.privateUid = privateUid;
		// hornType sets the shout type, and isSendToAll puts the message on the whole server.
		body.hornType = hornType;
		body.isSendToAll = isSendToAll;
		this.request.chatSendRequest = body;
	}
}
