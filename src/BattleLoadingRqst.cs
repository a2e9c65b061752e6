using protocol;

/// <summary>
/// 上传加载进度<br/>
/// Request
/// <pre>
/// message BattleLoadingRequest {
///     int32 percent = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message BattleLoadingResponse {
///     Response response = 1;
/// }</pre>
/// </summary>
public class BattleLoadingRqst : BaseRqst
{
	public BattleLoadingRqst(int percent) : base(MSG.BattleLoading) {
		request = new Request();
		BattleLoadingRequest body = new BattleLoadingRequest();
		// percent is the loading progress uploaded to the server.
		body.percent = percent;
		this.request.battleLoadingRequest = body;
	}
}
