using System.Collections.Generic;
using protocol;

/// <summary>
/// Client-side store for the friend replies. friendList and friendInfos hold the list of the
/// friend panel's open tab; the JustFor lists hold the player's friends and online guild members
/// whatever tab is open.
/// </summary>
public class FriendVo
{
    /// <summary>
    /// Players behind the friend grid, from the last reply for the open tab.
    /// </summary>
    public List<CommonFriend> friendList = new List<CommonFriend>();
    public List<FriendInfoVo> friendInfos = new List<FriendInfoVo>();

    /// <summary>
    /// The player's friends, from the last FriendList reply.
    /// </summary>
    public List<CommonFriend> JustForFriendsList = new List<CommonFriend>();

    /// <summary>
    /// Online guild members, from the last ArmyUserOnlineList reply.
    /// </summary>
    public List<CommonFriend> JustForArmyList = new List<CommonFriend>();
    public List<FriendInfoVo> armyInfos = new List<FriendInfoVo>();

    public void updateFriendInfos(List<CommonFriend> list)
    {
        friendList = new List<CommonFriend>(list);
        friendInfos = friendList.ConvertAll(x => new FriendInfoVo(x));
    }

    public void updateFriends(List<CommonFriend> list)
    {
        JustForFriendsList = new List<CommonFriend>(list);
    }

    public void updateArmyInfos(List<CommonFriend> list)
    {
        JustForArmyList = new List<CommonFriend>(list);
        armyInfos = JustForArmyList.ConvertAll(x => new FriendInfoVo(x));
    }

    /// <summary>
    /// Drops a deleted friend from the friend lists; the panel rows are removed by the row itself.
    /// </summary>
    public void removeFriend(string uid)
    {
        JustForFriendsList.RemoveAll(x => x.uid == uid);
        friendList.RemoveAll(x => x.uid == uid);
    }

    public bool isYouFriend(string uid)
    {
        return JustForFriendsList.Find(x => x.uid == uid) != null;
    }

    /// <summary>
    /// Number of friends whose intimacy has reached the given value.
    /// </summary>
    public int getNumOfIntimacy(int intimacy)
    {
        return JustForFriendsList.FindAll(x => x.intimacy >= intimacy).Count;
    }
}
