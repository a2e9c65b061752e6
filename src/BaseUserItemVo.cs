/*
 * Builds avatar display data from chat, team, friend or user records, or from raw values. Every
 * constructor goes through init, which resolves the frame and avatar icons, the VIP text and flag,
 * and the frame effect prefix. Chat entries then replace the plain name with a bracketed name plus
 * the message's time.
 */
using UnityEngine;
using protocol;

public class BaseUserItemVo
{
    public string labName;
    public string icon;
    public string bgIcon;
    public string bgEffect;
    public string strVip;
    public bool showPIcon;
    public bool showBgEffect;
    public bool showVip;
    public long headImage;
    public int headBoxId;
    public Vector3 namePosition;

    public BaseUserItemVo()
    {
    }

    public BaseUserItemVo(ChatInfo chatInfo)
    {
        init(chatInfo.name, chatInfo.headImage, chatInfo.headBoxId, chatInfo.vipLevel);
        // The local user's own messages put the time before the bracketed name, and other users'
        // messages put it after; {1:t} formats the time with the current culture's short time
        // pattern.
        if (chatInfo.uid == Model.userVo.uid)
        {
            labName = string.Format("{1:t}  {0}", "【" + chatInfo.name + "】",
                                    Proxy.timeProxy.getDateTime(chatInfo.dateline));
        }
        else
        {
            labName = string.Format("{0}  {1:t}", "【" + chatInfo.name + "】",
                                    Proxy.timeProxy.getDateTime(chatInfo.dateline));
        }
    }

    public BaseUserItemVo(TeamUser teamUser)
    {
        BattleData battleData = teamUser.user.battleData;
        init(battleData.name, battleData.headImage, battleData.headBoxId, battleData.vipLevel);
    }

    public BaseUserItemVo(CommonFriend commonFriend)
    {
        init(commonFriend.name, commonFriend.headImage, commonFriend.headBoxId, commonFriend.vipLevel);
    }

    public BaseUserItemVo(CommonUser commonUser)
    {
        init(commonUser.name, commonUser.headImage, commonUser.headBoxId, commonUser.vipLevel);
    }

    public BaseUserItemVo(string name, long headImage, int headBoxId, int vipLevel)
    {
        init(name, headImage, headBoxId, vipLevel);
    }

    protected void init(string name, long headImage, int headBoxId, int vipLevel)
    {
        labName = name;
        this.headImage = headImage;
        this.headBoxId = headBoxId;
        // A headBoxId of 0 is looked up as frame id 6; any other value is used as given.
        bgIcon = Proxy.userProxy.getItemIcon(ITEM_TYPE.HEAD_BOX_ID, headBoxId == 0 ? 6 : headBoxId);
        strVip = vipLevel.ToString();
        showVip = vipLevel > 0;
        // A headImage below 10000 is looked up as an avatar sprite id. Larger values turn on
        // showPIcon and leave icon empty, and BaseUserItem then loads headImage as a texture.
        if (headImage < 10000)
        {
            showPIcon = false;
            icon = Proxy.userProxy.getItemIcon(ITEM_TYPE.HEAD_IMAGE, (int)headImage);
        }
        else
        {
            showPIcon = true;
            icon = string.Empty;
        }
        if (headBoxId == 26)
        {
            showBgEffect = true;
            bgEffect = "b_";
        }
        else if (headBoxId == 27)
        {
            showBgEffect = true;
            bgEffect = "a_";
        }
        else
        {
            showBgEffect = false;
            bgEffect = string.Empty;
        }
    }
}
