using protocol;

/// <summary>
/// 购买英雄<br/>
/// Request
/// <pre>
/// message HeroBuyRequest {
///     //英雄id
///     int32 heroId = 1;
///     //货币类型
///     ITEM_TYPE costItemType = 2;
/// }</pre>
/// 
/// Response
/// <pre>
/// message HeroBuyResponse {
///     Response response = 1;
///     repeated HeroInfo infoList = 2;
/// }</pre>
/// </summary>
public class HeroBuyRqst : BaseRqst
{
	public HeroBuyRqst(int heroId, ITEM_TYPE costItemType) : base(MSG.HeroBuy) {
		request = new Request();
		HeroBuyRequest body = new HeroBuyRequest();
		body.heroId = heroId;
		// costItemType chooses the currency. The reply lists the updated heroes.
		body.costItemType = costItemType;
		this.request.heroBuyRequest = body;
	}
}
