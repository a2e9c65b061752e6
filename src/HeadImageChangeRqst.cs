using protocol;

/// <summary>
/// 更改角色头像<br/>
/// Request
/// <pre>
/// message HeadImageChangeRequest {
/// 	//角色Id
/// 	int64 id = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message HeadImageChangeResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class HeadImageChangeRqst : BaseRqst
{
	public HeadImageChangeRqst(long id) : base(MSG.HeadImageChange) {
		request = new Request();
		HeadImageChangeRequest body = new HeadImageChangeRequest();
		// The id is a 64-bit role id.
		body.id = id;
		this.request.headImageChangeRequest = body;
	}
}
