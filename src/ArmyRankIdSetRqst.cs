using protocol;

/// <summary>
/// 勋章设置(废弃)<br/>
/// Request
/// <pre>
/// message ArmyRankIdSetRequest {
/// 	//犹在
/// 	int32 randId = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyRankIdSetResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ArmyRankIdSetRqst : BaseRqst
{
	/// <summary>
	/// The field name randId is kept as the schema defines it.
	/// </summary>
	public ArmyRankIdSetRqst(int randId) : base(MSG.ArmyRankIdSet) {
		request = new Request();
		ArmyRankIdSetRequest body = new ArmyRankIdSetRequest();
		body.randId = randId;
		this.request.armyRankIdSetRequest = body;
	}
}
