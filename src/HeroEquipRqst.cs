using protocol;

/// <summary>
/// 装备英雄<br/>
/// Request
/// <pre>
/// message HeroEquipRequest {
///     int32 heroId = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message HeroEquipResponse {
///     Response response = 1;
/// }</pre>
/// </summary>
public class HeroEquipRqst : BaseRqst
{
	public HeroEquipRqst(int heroId) : base(MSG.HeroEquip) {
		request = new Request();
		HeroEquipRequest body = new HeroEquipRequest();
		// heroId is the hero to equip.
		body.heroId = heroId;
		this.request.heroEquipRequest = body;
	}
}
