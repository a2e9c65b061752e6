using protocol;

/// <summary>
/// 购买装饰皮肤<br/>
/// Request
/// <pre>
/// message DecorSkinBuyRequest {
///     int32 decorSkinId = 1;
///     //消耗货币类型
///     ITEM_TYPE costItemType = 2;
/// }</pre>
/// 
/// Response
/// <pre>
/// message DecorSkinBuyResponse {
///     Response response = 1;
///     repeated DecorSkinInfo infoList = 2;
/// }</pre>
/// </summary>
public class DecorSkinBuyRqst : BaseRqst
{
	public DecorSkinBuyRqst(int decorSkinId, ITEM_TYPE costItemType) : base(MSG.DecorSkinBuy) {
		request = new Request();
		DecorSkinBuyRequest body = new DecorSkinBuyRequest();
		body.decorSkinId = decorSkinId;
		// costItemType chooses the currency paid.
		body.costItemType = costItemType;
		this.request.decorSkinBuyRequest = body;
	}
}
