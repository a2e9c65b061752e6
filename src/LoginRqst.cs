/// <summary>
/// Copies ptid, channel, platform parameters, source and the reconnect flag unchanged into a
/// LoginRequest, set on a new request tagged MSG.Login.
/// </summary>
public class LoginRqst : BaseRqst
{
    public LoginRqst(string ptid, int channel, string platformParams, int source, bool isReconnect) : base(protocol.MSG.Login)
    {
        request = new protocol.Request();
        protocol.LoginRequest loginRequest = new protocol.LoginRequest();
        loginRequest.ptid = ptid;
        loginRequest.channel = channel;
        loginRequest.platformParams = platformParams;
        loginRequest.source = source;
        loginRequest.isReconnect = isReconnect;

        request.loginRequest = loginRequest;
    }
}
