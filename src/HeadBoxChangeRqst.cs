using protocol;

/// <summary>
/// 更换头像框<br/>
/// Request
/// <pre>
/// message HeadBoxChangeRequest {
/// 	//头像框Id
/// 	int32 headBoxId = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message HeadBoxChangeResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class HeadBoxChangeRqst : BaseRqst
{
	public HeadBoxChangeRqst(int headBoxId) : base(MSG.HeadBoxChange) {
		request = new Request();
		HeadBoxChangeRequest body = new HeadBoxChangeRequest();
		// headBoxId is the avatar frame to use.
		body.headBoxId = headBoxId;
		this.request.headBoxChangeRequest = body;
	}
}
