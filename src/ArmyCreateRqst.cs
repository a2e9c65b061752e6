using protocol;

/// <summary>
/// 创建召集令<br/>
/// Request
/// <pre>
/// message ArmyCreateRequest {
/// 	//召集令名称
/// 	string name = 1;
/// 	bool IsUseDiam = 2; // 是否使用钻石购买
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyCreateResponse {
///     Response response = 1;
///     Army army = 2;//召集令数据
/// }</pre>
/// </summary>
public class ArmyCreateRqst : BaseRqst
{
	/// <summary>
	/// IsUseDiam picks diamond payment for creating the army.
	/// </summary>
	public ArmyCreateRqst(string name, bool IsUseDiam) : base(MSG.ArmyCreate) {
		request = new Request();
		ArmyCreateRequest body = new ArmyCreateRequest();
		body.name = name;
		body.IsUseDiam = IsUseDiam;
		this.request.armyCreateRequest = body;
	}
}
