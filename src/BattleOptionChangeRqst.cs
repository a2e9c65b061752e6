using protocol;

/// <summary>
/// 开始战斗选项变化<br/>
/// Request
/// <pre>
/// message BattleOptionChangeRequest {
///     bool inTeam = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message BattleOptionChangeResponse {
///     Response response = 1;
/// }</pre>
/// </summary>
public class BattleOptionChangeRqst : BaseRqst
{
	public BattleOptionChangeRqst(bool inTeam) : base(MSG.BattleOptionChange) {
		request = new Request();
		BattleOptionChangeRequest body = new BattleOptionChangeRequest();
		// inTeam is the changed team option.
		body.inTeam = inTeam;
		this.request.battleOptionChangeRequest = body;
	}
}
