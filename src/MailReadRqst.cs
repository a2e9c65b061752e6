/// <summary>
/// Wraps one mail id in a MailReadRequest on a new protocol.Request tagged MSG.MailRead.
/// </summary>
public class MailReadRqst : BaseRqst
{
    public MailReadRqst(int mailId) : base(protocol.MSG.MailRead)
    {
        request = new protocol.Request();
        protocol.MailReadRequest mailReadRequest = new protocol.MailReadRequest();
        mailReadRequest.mailId = mailId;

        request.mailReadRequest = mailReadRequest;
    }
}
