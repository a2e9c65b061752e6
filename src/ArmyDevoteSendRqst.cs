using protocol;

/// <summary>
/// 赠送贡献值礼盒<br/>
/// Request
/// <pre>
/// message ArmyDevoteSendRequest {
/// 	//赠送贡献值礼盒ID
/// 	int32 id = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyDevoteSendResponse {
///     Response response = 1;
///     repeated CommonItem itemList = 2;//自己剩余礼盒列表
/// }</pre>
/// </summary>
public class ArmyDevoteSendRqst : BaseRqst
{
	/// <summary>
	/// The reply's itemList holds the sender's remaining boxes.
	/// </summary>
	public ArmyDevoteSendRqst(int id) : base(MSG.ArmyDevoteSend) {
		request = new Request();
		ArmyDevoteSendRequest body = new ArmyDevoteSendRequest();
		body.id = id;
		this.request.armyDevoteSendRequest = body;
	}
}
