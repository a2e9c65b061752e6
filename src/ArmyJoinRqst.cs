using protocol;

/// <summary>
/// 加入召集令<br/>
/// Request
/// <pre>
/// message ArmyJoinRequest {
/// 	//召集令ID
/// 	int32 armyId = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyJoinResponse {
///     Response response = 1;
///     Army army = 2;//召集令
/// }</pre>
/// </summary>
public class ArmyJoinRqst : BaseRqst
{
	/// <summary>
	/// On success the reply carries the joined army.
	/// </summary>
	public ArmyJoinRqst(int armyId) : base(MSG.ArmyJoin) {
		request = new Request();
		ArmyJoinRequest body = new ArmyJoinRequest();
		body.armyId = armyId;
		this.request.armyJoinRequest = body;
	}
}
