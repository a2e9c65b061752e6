/// <summary>
/// Copies a 64-bit battle id and the user's uid into a UserInfoBattleRecordRequest, attached to a
/// fresh protocol.Request tagged MSG.UserInfoBattleRecord.
/// </summary>
public class UserInfoBattleRecordRqst : BaseRqst
{
    public UserInfoBattleRecordRqst(long battleId, string uid) : base(protocol.MSG.UserInfoBattleRecord)
    {
        request = new protocol.Request();
        protocol.UserInfoBattleRecordRequest userInfoBattleRecordRequest = new protocol.UserInfoBattleRecordRequest();
        userInfoBattleRecordRequest.battleId = battleId;
        userInfoBattleRecordRequest.uid = uid;

        request.userInfoBattleRecordRequest = userInfoBattleRecordRequest;
    }
}
