using protocol;

/// <summary>
/// 客户端上报Error信息<br/>
/// Request
/// 接口不需要返回数据
/// <pre>
/// message ClientErrorRequest {
///     string code = 1;
/// }</pre>
/// </summary>
public class ClientErrorRqst : BaseRqst
{
	public ClientErrorRqst(string code) : base(MSG.ClientError) {
		request = new Request();
		ClientErrorRequest body = new ClientErrorRequest();
		// No response is expected for this request.
		body.code = code;
		this.request.clientErrorRequest = body;
	}
}
