/// <summary>
/// Places the friend's uid, as given, into a MonthCardBuyForFriendRequest attached to a new request
/// tagged MSG.MonthCardBuyForFriend.
/// </summary>
public class MonthCardBuyForFriendRqst : BaseRqst
{
    public MonthCardBuyForFriendRqst(string friendUid) : base(protocol.MSG.MonthCardBuyForFriend)
    {
        request = new protocol.Request();
        protocol.MonthCardBuyForFriendRequest monthCardBuyForFriendRequest = new protocol.MonthCardBuyForFriendRequest();
        monthCardBuyForFriendRequest.friendUid = friendUid;

        request.monthCardBuyForFriendRequest = monthCardBuyForFriendRequest;
    }
}
