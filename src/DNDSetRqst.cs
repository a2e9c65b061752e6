using protocol;

/// <summary>
/// 开启免打扰<br/>
/// Request
/// <pre>
/// message DNDSetRequest {
/// 	bool isDND = 1;//
/// }</pre>
/// 
/// Response
/// 接口不需要返回数据
/// </summary>
public class DNDSetRqst : BaseRqst
{
	public DNDSetRqst(bool isDND) : base(MSG.DNDSet) {
		request = new Request();
		DNDSetRequest body = new DNDSetRequest();
		// No response is expected.
		body.isDND = isDND;
		this.request.dNDSetRequest = body;
	}
}
