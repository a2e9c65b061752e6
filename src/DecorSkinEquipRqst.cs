using protocol;

/// <summary>
/// 装备装饰皮肤<br/>
/// Request
/// <pre>
/// message DecorSkinEquipRequest {
///     int32 decorSkinId = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message DecorSkinEquipResponse {
///     Response response = 1;
/// }</pre>
/// </summary>
public class DecorSkinEquipRqst : BaseRqst
{
	public DecorSkinEquipRqst(int decorSkinId) : base(MSG.DecorSkinEquip) {
		request = new Request();
		DecorSkinEquipRequest body = new DecorSkinEquipRequest();
		// decorSkinId is the decoration skin to wear.
		body.decorSkinId = decorSkinId;
		this.request.decorSkinEquipRequest = body;
	}
}
