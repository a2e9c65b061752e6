using protocol;

/// <summary>
/// 军团商店购买物品<br/>
/// Request
/// <pre>
/// message ArmyShopBuyRequest {
///     //商品ID
///     int32 id = 1;
///     //购买数量
///     int32 num = 2;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyShopBuyResponse {
///     Response response = 1;
///     repeated ArmyShopInfo infoList = 2;//返回商品数据
/// }</pre>
/// </summary>
public class ArmyShopBuyRqst : BaseRqst
{
	/// <summary>
	/// num is the quantity. The reply returns the updated shop entries.
	/// </summary>
	public ArmyShopBuyRqst(int id, int num) : base(MSG.ArmyShopBuy) {
		request = new Request();
		ArmyShopBuyRequest body = new ArmyShopBuyRequest();
		body.id = id;
		body.num = num;
		this.request.armyShopBuyRequest = body;
	}
}
