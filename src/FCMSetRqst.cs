using protocol;

/// <summary>
/// 设置防沉迷<br/>
/// Request
/// <pre>
/// message FCMSetRequest {
///     //真实姓名
///     string trueName = 1;
///     //身份证号
///     string idCard = 2;
/// }</pre>
/// 
/// Response
/// <pre>
/// message FCMSetResponse {
///     Response response = 1;
///     string trueName = 2;
///     string idCard = 3;
///     CM cm = 4;
/// }</pre>
/// </summary>
public class FCMSetRqst : BaseRqst
{
	public FCMSetRqst(string trueName, string idCard) : base(MSG.FCMSet) {
		request = new Request();
		FCMSetRequest body = new FCMSetRequest();
		// Built by the real-name dialog after its length checks. The reply's cm updates the model.
		body.trueName = trueName;
		body.idCard = idCard;
		this.request.fCMSetRequest = body;
	}
}
