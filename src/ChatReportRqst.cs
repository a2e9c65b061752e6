using protocol;

/// <summary>
/// 聊天举报功能<br/>
/// Request
/// <pre>
/// message ChatReportRequest {
/// 	//被举报的用户uid
/// 	string reportUid = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ChatReportResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ChatReportRqst : BaseRqst
{
	public ChatReportRqst(string reportUid) : base(MSG.ChatReport) {
		request = new Request();
		ChatReportRequest body = new ChatReportRequest();
		// reportUid is the user being reported.
		body.reportUid = reportUid;
		this.request.chatReportRequest = body;
	}
}
