/*
 * Builds a MSG.MailReward request, appending every id from mailIdList, in order, to the
 * MailRewardRequest's own id list.
 */
using System.Collections.Generic;


public class MailRewardRqst : BaseRqst
{
    public MailRewardRqst(List<int> mailIdList) : base(protocol.MSG.MailReward)
    {
        request = new protocol.Request();
        protocol.MailRewardRequest mailRewardRequest = new protocol.MailRewardRequest();
        mailRewardRequest.mailIdList.AddRange(mailIdList);

        request.mailRewardRequest = mailRewardRequest;
    }
}
