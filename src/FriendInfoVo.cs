using protocol;

/// <summary>
/// One player of a friend panel list, taken from the server's CommonFriend.
/// </summary>
public class FriendInfoVo
{
    public string uid;
    public string name;
    public long headImage;
    public int headBoxId;
    public int vipLevel;
    public ONLINE_STATUS onlineState;
    /// <summary>
    /// Last login time (unix seconds), shown for offline players as the time since then.
    /// </summary>
    public long timeSpan;
    public bool isDND;

    public FriendInfoVo(CommonFriend commonFriend)
    {
        uid = commonFriend.uid;
        name = commonFriend.name;
        headImage = commonFriend.headImage;
        headBoxId = commonFriend.headBoxId;
        vipLevel = commonFriend.vipLevel;
        onlineState = commonFriend.onlineStatus;
        timeSpan = commonFriend.loginUnix;
        isDND = commonFriend.isDND;
    }
}
