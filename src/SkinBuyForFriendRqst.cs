/// <summary>
/// Packs the skin id, friend uid, text and cost item type, all as given, into a
/// SkinBuyForFriendRequest. It is attached to a new protocol.Request tagged MSG.SkinBuyForFriend.
/// </summary>
public class SkinBuyForFriendRqst : BaseRqst
{
    public SkinBuyForFriendRqst(int skinId, string friendUid, string text, protocol.ITEM_TYPE costItemType) : base(protocol.MSG.SkinBuyForFriend)
    {
        request = new protocol.Request();
        protocol.SkinBuyForFriendRequest skinBuyForFriendRequest = new protocol.SkinBuyForFriendRequest();
        skinBuyForFriendRequest.skinId = skinId;
        skinBuyForFriendRequest.friendUid = friendUid;
        skinBuyForFriendRequest.text = text;
        skinBuyForFriendRequest.costItemType = costItemType;

        request.skinBuyForFriendRequest = skinBuyForFriendRequest;
    }
}
