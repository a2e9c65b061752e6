/// <summary>
/// Wraps the given uid in a UserInfoBaseRequest on a new request tagged MSG.UserInfoBase.
/// </summary>
public class UserInfoBaseRqst : BaseRqst
{
    public UserInfoBaseRqst(string uid) : base(protocol.MSG.UserInfoBase)
    {
        request = new protocol.Request();
        protocol.UserInfoBaseRequest userInfoBaseRequest = new protocol.UserInfoBaseRequest();
        userInfoBaseRequest.uid = uid;

        request.userInfoBaseRequest = userInfoBaseRequest;
    }
}
