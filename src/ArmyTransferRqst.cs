using protocol;

/// <summary>
/// 转让召集令<br/>
/// Request
/// <pre>
/// message ArmyTransferRequest {
/// 	//转让UID
/// 	string transferUid = 1;
/// }</pre>
/// 
/// Response
/// <pre>
/// message ArmyTransferResponse {
///     Response response = 1;//
/// }</pre>
/// </summary>
public class ArmyTransferRqst : BaseRqst
{
	/// <summary>
	/// transferUid receives ownership. The reply has no payload.
	/// </summary>
	public ArmyTransferRqst(string transferUid) : base(MSG.ArmyTransfer) {
		request = new Request();
		ArmyTransferRequest body = new ArmyTransferRequest();
		body.transferUid = transferUid;
		this.request.armyTransferRequest = body;
	}
}
