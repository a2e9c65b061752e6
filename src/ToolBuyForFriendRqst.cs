/// <summary>
/// Packs the tool id, quantity, friend uid and text, all as given, into a ToolBuyForFriendRequest
/// attached to a request tagged MSG.ToolBuyForFriend.
/// </summary>
public class ToolBuyForFriendRqst : BaseRqst
{
    public ToolBuyForFriendRqst(int toolId, int toolNum, string friendUid, string text) : base(protocol.MSG.ToolBuyForFriend)
    {
        request = new protocol.Request();
        protocol.ToolBuyForFriendRequest toolBuyForFriendRequest = new protocol.ToolBuyForFriendRequest();
        toolBuyForFriendRequest.toolId = toolId;
        toolBuyForFriendRequest.toolNum = toolNum;
        toolBuyForFriendRequest.friendUid = friendUid;
        toolBuyForFriendRequest.text = text;

        request.toolBuyForFriendRequest = toolBuyForFriendRequest;
    }
}
