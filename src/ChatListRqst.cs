using protocol;

/// <summary>
/// 聊天列表拉取<br/>
/// Request
/// <pre>
/// message ChatListRequest {
/// 	//聊天类型
/// 	CHAT_Type chatType = 1;
/// 	//私聊uid，用于私聊
/// 	string privateUid = 2;
/// 	//	开始ID
/// 	int32 start = 3;
/// 	//结束ID
/// 	int32 end = 4;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ChatListResponse {
///     Response response = 1;
///     //聊天类型
///     CHAT_Type chatType = 2;
///     //发送聊天内容
///     repeated Chat chatList = 3;
///     //接收聊天内容
///     repeated Chat receiveChatList = 4;
/// }</pre>
/// </summary>
public class ChatListRqst : BaseRqst
{
	public ChatListRqst(CHAT_Type chatType, string privateUid, int start, int end) : base(MSG.ChatList) {
		request = new Request();
		ChatListRequest body = new ChatListRequest();
		body.chatType = chatType;
		// privateUid matters only for private chat. start and end bound the ids fetched.
		body.privateUid = privateUid;
		body.start = start;
		body.end = end;
		this.request.chatListRequest = body;
	}
}
