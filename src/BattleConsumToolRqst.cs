using System.Collections.Generic;
using protocol;

/// <summary>
/// 消耗消耗品<br/>
/// Request
/// <pre>
/// message BattleConsumToolRequest {
///     //消耗品列表
///     repeated CommonItem itemList = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message BattleConsumToolResponse {
///     Response response = 1;
/// }</pre>
/// </summary>
public class BattleConsumToolRqst : BaseRqst
{
	public BattleConsumToolRqst(List<CommonItem> itemList) : base(MSG.BattleConsumTool) {
		request = new Request();
		BattleConsumToolRequest body = new BattleConsumToolRequest();
		// The list's items are appended to the repeated field.
		body.itemList.AddRange(itemList);
		this.request.battleConsumToolRequest = body;
	}
}
