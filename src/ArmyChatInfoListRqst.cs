using protocol;

/// <summary>
/// 召集喊话获取列表<br/>
/// Request
/// <pre>
/// message ArmyChatInfoListRequest {
/// 	//起始聊天ID
/// 	int32 startId = 1;
/// 	//查询数量
/// 	int32 num = 2;
/// 	//留言板
/// 	bool isChatTypeNormal = 3;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyChatInfoListResponse {
///     Response response = 1;
///     //起始聊天ID
///     int32 startId = 2;
///     //查询数量
///     int32 num = 3;
///     repeated ArmyChatInfo armyChatInfoList = 4;//
///     //留言板
///     bool isChatTypeNormal = 5;
/// }</pre>
/// </summary>
public class ArmyChatInfoListRqst : BaseRqst
{
	/// <summary>
	/// startId and num page the list. isChatTypeNormal switches to the message-board list, and the
	/// reply echoes all three values.
	/// </summary>
	public ArmyChatInfoListRqst(int startId, int num, bool isChatTypeNormal) : base(MSG.ArmyChatInfoList) {
		request = new Request();
		ArmyChatInfoListRequest body = new ArmyChatInfoListRequest();
		body.startId = startId;
		body.num = num;
		body.isChatTypeNormal = isChatTypeNormal;
		this.request.armyChatInfoListRequest = body;
	}
}
