/// <summary>
/// Builds a MSG.UserInfoBattle request whose UserInfoBattleRequest holds just the uid.
/// </summary>
public class UserInfoBattleRqst : BaseRqst
{
    public UserInfoBattleRqst(string uid) : base(protocol.MSG.UserInfoBattle)
    {
        request = new protocol.Request();
        protocol.UserInfoBattleRequest userInfoBattleRequest = new protocol.UserInfoBattleRequest();
        userInfoBattleRequest.uid = uid;

        request.userInfoBattleRequest = userInfoBattleRequest;
    }
}
