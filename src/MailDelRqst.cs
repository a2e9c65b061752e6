/*
 * Appends each id from mailIdList, in list order, to a new MailDelRequest and attaches it to a
 * request tagged MailDel.
 */
using System.Collections.Generic;


public class MailDelRqst : BaseRqst
{
    public MailDelRqst(List<int> mailIdList) : base(protocol.MSG.MailDel)
    {
        request = new protocol.Request();
        protocol.MailDelRequest mailDelRequest = new protocol.MailDelRequest();
        mailDelRequest.mailIdList.AddRange(mailIdList);

        request.mailDelRequest = mailDelRequest;
    }
}
