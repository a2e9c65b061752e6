using protocol;

/// <summary>
/// 为好友购买装饰皮肤<br/>
/// Request
/// <pre>
/// message DecorSkinBuyForFriendRequest {
///     //装扮皮肤id
///     int32 decorSkinId = 1;
///     //为好友购买
///     string friendUid = 2;
///     string text = 3;
///     //消耗道具类型
///     ITEM_TYPE costItemType = 4;
/// }</pre>
/// 
/// Response
/// <pre>
/// message DecorSkinBuyForFriendResponse {
///     Response response = 1;
///     repeated DecorSkinInfo infoList = 2;
///     repeated PushMessageResponse pushMessageResponse = 3;
/// }</pre>
/// </summary>
public class DecorSkinBuyForFriendRqst : BaseRqst
{
	public DecorSkinBuyForFriendRqst(int decorSkinId, string friendUid, string text, ITEM_TYPE costItemType) : base(MSG.DecorSkinBuyForFriend) {
		request = new Request();
		DecorSkinBuyForFriendRequest body = new DecorSkinBuyForFriendRequest();
		body.decorSkinId = decorSkinId;
		body.friendUid = friendUid;
		body.text = text;
		// costItemType chooses the currency. text travels with the gift.
		body.costItemType = costItemType;
		this.request.decorSkinBuyForFriendRequest = body;
	}
}
