/*
 * Turns a friend's online status into display data: a status text, a text color, an effect color,
 * a status icon name and a do-not-disturb flag. Both constructors take the same path, one from a
 * protocol CommonFriend and one from a FriendInfoVo. Each feeds status, login time and
 * do-not-disturb into initFriend, getOnlinestateEffectColor and initDND. Each mapping is a switch
 * over ONLINE_STATUS in which do-not-disturb changes only the ONLINE case.
 */
using System;
using UnityEngine;
using protocol;

public class BaseFriendItemVo : BaseUserItemVo
{
    public string onlineState;

    public string labOnlineState;

    public Color onlineStateColor;

    public Color effectStateColor;

    public bool friendDND;

    /// <summary>
    /// The base constructor fills the user fields from the same CommonFriend before the friend
    /// fields are set here.
    /// </summary>
    public BaseFriendItemVo(CommonFriend commonFriend) : base(commonFriend)
    {
        initFriend(commonFriend.onlineStatus, commonFriend.loginUnix, commonFriend.isDND);
        effectStateColor = getOnlinestateEffectColor(commonFriend.onlineStatus, commonFriend.isDND);
        initDND(commonFriend.isDND, commonFriend.onlineStatus);
    }

    /// <summary>
    /// Uses the base class's parameterless constructor, so only the friend fields are filled, and
    /// timeSpan is passed where the login time is expected.
    /// </summary>
    protected BaseFriendItemVo(FriendInfoVo friendInfo)
    {
        initFriend(friendInfo.onlineState, friendInfo.timeSpan, friendInfo.isDND);
        effectStateColor = getOnlinestateEffectColor(friendInfo.onlineState, friendInfo.isDND);
        initDND(friendInfo.isDND, friendInfo.onlineState);
    }

    protected void initFriend(ONLINE_STATUS onlineStatus, long loginUnix, bool commonFriendIsDnd)
    {
        labOnlineState = getOnlinestateDesc(onlineStatus, loginUnix, commonFriendIsDnd);
        onlineStateColor = getOnlinestateColor(onlineStatus, commonFriendIsDnd);
        onlineState = getOnlinestateIcon(onlineStatus);
    }

    private void initDND(bool commonFriendIsDnd, ONLINE_STATUS commonFriendOnlineStatus)
    {
        // An offline friend never shows the do-not-disturb marker, whatever the flag says. In
        // every other status the flag is copied as it is.
        if (commonFriendOnlineStatus != ONLINE_STATUS.OFFLINE)
            friendDND = commonFriendIsDnd;
        else
            friendDND = false;
    }

    public string getOnlinestateIcon(ONLINE_STATUS onlineStatus)
    {
        // The sprite name is the numeric enum value, so a status whose value is 2 maps to
        // "onlinestate_2".
        return string.Format("onlinestate_{0}", (int)onlineStatus);
    }

    public string getOnlinestateDesc(ONLINE_STATUS onlineStatus, long loginUnix, bool commonFriendIsDnd)
    {
        string onlinestateDesc = string.Empty;
        switch (onlineStatus)
        {
            case ONLINE_STATUS.ONLINE:
                // An online friend with do-not-disturb on is shown as busy rather than online.
                if (commonFriendIsDnd)
                    onlinestateDesc = "忙碌";
                else
                    onlinestateDesc = "在线";
                break;
            case ONLINE_STATUS.BATTLEING:
                onlinestateDesc = "游戏中";
                break;
            case ONLINE_STATUS.TEAMING:
                onlinestateDesc = "组队中";
                break;
            case ONLINE_STATUS.OFFLINE:
                TimeSpan ts = Proxy.timeProxy.getTimeSpan(loginUnix);
                // The span is negated throughout, so a login in the past is expected to give a
                // negative span. The branches then pick seconds, minutes, hours or days by the
                // size of the elapsed time.
                if (-ts.TotalDays < 1)
                {
                    if (-ts.TotalHours <= 1)
                    {
                        if (-ts.TotalMinutes <= 1)
                        {
                            // Seconds are shown one higher than elapsed, so 20 seconds ago reads
                            // "21秒前".
                            onlinestateDesc = string.Format("{0}秒前", -ts.Seconds + 1);
                        }
                        else
                        {
                            // Between one minute and one hour only the minute part is shown, so 30
                            // minutes 40 seconds gives "30分钟前".
                            onlinestateDesc = string.Format("{0}分钟前", -ts.Minutes);
                        }
                    }
                    else
                    {
                        // Under a day only the hour part is shown, so 5 hours 20 minutes gives
                        // "5小时前".
                        onlinestateDesc = string.Format("{0}小时前", -ts.Hours);
                    }
                }
                else
                {
                    // Any absence of 15 days or more is capped at "15天前". Shorter ones show whole
                    // days, so 3.5 days gives "3天前".
                    if (-ts.TotalDays >= 15)
                    {
                        onlinestateDesc = string.Format("{0}天前", 15);
                    }
                    else
                    {
                        onlinestateDesc = string.Format("{0}天前", -ts.Days);
                    }
                }
                break;
        }
        return onlinestateDesc;
    }

    /// <summary>
    /// A variant without login time or do-not-disturb that maps each status to a fixed label, with
    /// offline shown simply as offline.
    /// </summary>
    public string getOnlinestateDesc(ONLINE_STATUS onlineStatus)
    {
        string onlinestateDesc = string.Empty;
        switch (onlineStatus)
        {
            case ONLINE_STATUS.ONLINE:
                onlinestateDesc = "在线";
                break;
            case ONLINE_STATUS.BATTLEING:
                onlinestateDesc = "游戏中";
                break;
            case ONLINE_STATUS.TEAMING:
                onlinestateDesc = "组队中";
                break;
            case ONLINE_STATUS.OFFLINE:
                onlinestateDesc = "离线";
                break;
        }
        return onlinestateDesc;
    }

    public Color getOnlinestateColor(ONLINE_STATUS onlineStatus, bool commonFriendIsDnd)
    {
        string onlinestateColor = string.Empty;
        switch (onlineStatus)
        {
            case ONLINE_STATUS.ONLINE:
                // As with the text, do-not-disturb picks a separate color only for the ONLINE
                // status.
                if (commonFriendIsDnd)
                    onlinestateColor = "ffb027";
                else
                    onlinestateColor = "b4ff4b";
                break;
            case ONLINE_STATUS.BATTLEING:
                onlinestateColor = "ff91a6";
                break;
            case ONLINE_STATUS.TEAMING:
                onlinestateColor = "fffd60";
                break;
            case ONLINE_STATUS.OFFLINE:
                onlinestateColor = "efeeef";
                break;
        }
        return Utils.hexToColor(onlinestateColor);
    }

    /// <summary>
    /// Same switch as getOnlinestateColor but with a second palette, stored in effectStateColor.
    /// </summary>
    public Color getOnlinestateEffectColor(ONLINE_STATUS onlineStatus, bool commonFriendIsDnd)
    {
        string onlinestateColor = string.Empty;
        switch (onlineStatus)
        {
            case ONLINE_STATUS.ONLINE:
                if (commonFriendIsDnd)
                    onlinestateColor = "871b00";
                else
                    onlinestateColor = "209b4d";
                break;
            case ONLINE_STATUS.BATTLEING:
                onlinestateColor = "d22b45";
                break;
            case ONLINE_STATUS.TEAMING:
                onlinestateColor = "8b8c1e";
                break;
            case ONLINE_STATUS.OFFLINE:
                onlinestateColor = "5d5d5d";
                break;
        }
        return Utils.hexToColor(onlinestateColor);
    }
}
