using protocol;

/// <summary>
/// 购买头像<br/>
/// Request
/// <pre>
/// message HeadImageBuyRequest {
/// 	//头像Id
/// 	int64 headImageId = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message HeadImageBuyResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class HeadImageBuyRqst : BaseRqst
{
	public HeadImageBuyRqst(long headImageId) : base(MSG.HeadImageBuy) {
		request = new Request();
		HeadImageBuyRequest body = new HeadImageBuyRequest();
		// The id is 64-bit, unlike most ids here.
		body.headImageId = headImageId;
		this.request.headImageBuyRequest = body;
	}
}
