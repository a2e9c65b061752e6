using protocol;

/// <summary>
/// 获取指定类型物品数量<br/>
/// Request
/// <pre>
/// message ItemNumListRequest {
///   	//物品类型
///     ITEM_TYPE ItemType = 1;
///     //指定英雄英雄要拿对应类型物品
///     int32 heroId = 2;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ItemNumListResponse {
///     Response response = 1;
///     //物品类型
///     ITEM_TYPE ItemType = 2;
///     repeated CommonItem itemList = 3;
///     repeated PoolItem pilotList = 4;
/// }</pre>
/// </summary>
public class ItemNumListRqst : BaseRqst
{
	public ItemNumListRqst(ITEM_TYPE ItemType) : base(MSG.ItemNumList) {
		request = new Request();
		ItemNumListRequest body = new ItemNumListRequest();
		// The schema also has heroId for hero-specific items, but this constructor leaves it
		// unset.
		body.ItemType = ItemType;
		this.request.itemNumListRequest = body;
	}
}
