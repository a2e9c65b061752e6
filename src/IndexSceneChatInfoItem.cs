/*
 * Lays out one chat line as a speech bubble with an avatar, a name label and a text body. The vo
 * works out every position, pivot and rotation once, from whether the message is the local user's
 * own and whether it is a normal or system message. updateData only copies those values onto the
 * widgets and sizes the bubble and background to the text height. Clicking a line from another
 * player records that player and message on the chat proxy and opens the chat tip panel at the
 * line's position.
 */
using System;
using UnityEngine;
using protocol;

public class IndexSceneChatInfoItemVo : BaseUserItemVo
{
    public string bgBubble;

    public string labContent;

    public string uid;

    public Color textColor;

    public bool showName;

    public CHAT_INFO_TYPE chatInfoType;

    public UIWidget.Pivot contentPivot;
    public UIWidget.Pivot namePivot;

    public Vector3 iconPosition;
    public Vector3 bubblePosition;
    public Vector3 contentPosition;
    public Vector3 bubbleRotation;
    public Vector3 iconRotation;

    public Vector3 vipPosition;

    public ChatInfo chatInfo;

    public IndexSceneChatInfoItemVo(ChatInfo chatInfo) : base(chatInfo)
    {
        this.chatInfo = chatInfo;
        uid = chatInfo.uid;
        chatInfoType = chatInfo.infoType;
        // Messages from other players sit on the left with top-left pivots. The user's own
        // messages mirror them to the right and turn the icon and bubble 180 degrees about Y.
        if (!uid.Equals(Model.userVo.uid))
        {
            contentPivot = UIWidget.Pivot.TopLeft;
            contentPosition = new Vector3(-115, 4, 0);
            namePivot = UIWidget.Pivot.TopLeft;
            // With showVip the name moves inward to leave room for the VIP badge at vipPosition.
            namePosition = showVip ? new Vector3(-99, 34, 0) : new Vector3(-129.5f, 34, 0);
            iconPosition = new Vector3(-165.5f, 11, 0);
            iconRotation = new Vector3(0, 0, 0);
            bubblePosition = new Vector3(-137.5f, 16, 0);
            bubbleRotation = new Vector3(0, 0, 0);
            vipPosition = new Vector3(-116, 26, 0);
        }
        else
        {
            contentPivot = UIWidget.Pivot.TopRight;
            contentPosition = new Vector3(98, 4, 0);
            namePivot = UIWidget.Pivot.TopRight;
            namePosition = showVip ? new Vector3(76, 34, 0) : new Vector3(112, 34, 0);
            iconPosition = new Vector3(149, 11, 0);
            iconRotation = new Vector3(0, 180, 0);
            bubblePosition = new Vector3(120, 16, 0);
            bubbleRotation = new Vector3(0, 180, 0);
            vipPosition = new Vector3(96, 26, 0);
        }

        int bubbleId = 0;

        switch (chatInfoType)
        {
            case CHAT_INFO_TYPE.NORMAL_:
                // A normal message takes its bubble style from the Tooltip value in the VIP table
                // row for the sender's VIP level.
                bubbleId = BaseData.VIPFelfareBaseMap[chatInfo.vipLevel].Tooltip;
                showName = true;
                break;
            case CHAT_INFO_TYPE.SYSTEM:
                // A system message uses bubble 0, hides the name and icon, and centers the text
                // under a top pivot.
                bubbleId = 0;
                showName = false;
                contentPivot = UIWidget.Pivot.Top;
                contentPosition = new Vector3(0, 6, 0);
                bubblePosition = new Vector3(-160, 16, 0);
                break;
            default:
                break;
        }

        if (chatInfo.uid == Model.userVo.uid)
        {
            // Own messages put the short time before the name and others put it after, so the time
            // always sits on the outer side of the mirrored layout.
            labName = string.Format("{1:t}  {0}", "【" + chatInfo.name + "】", Proxy.timeProxy.getDateTime(chatInfo.dateline));
        }
        else
        {
            labName = string.Format("{0}  {1:t}", "【" + chatInfo.name + "】", Proxy.timeProxy.getDateTime(chatInfo.dateline));
        }
        labContent = chatInfo.text;
        // The sprite name and the text color both come from the same bubble id, so the text color
        // matches the bubble style.
        bgBubble = string.Format("bubble{0}", bubbleId);
        textColor = Proxy.indexSceneProxy.getChatColor(bubbleId);
    }
}

public class IndexSceneChatInfoItem : BaseUserItem
{
    public UISprite bgBubble;

    public UISprite bg;

    public UILabel labContent;

    private IndexSceneChatInfoItemVo indexSceneChatInfoItemVo;

    public IndexSceneChatInfoItem() : base()
    {

    }

    protected override void initItem()
    {
        base.initItem();

        Utils.setUiItemWithSameName(this, new string[] { "labContent", "bgBubble", "bg" }, "");
        UIEventListener.Get(bg.gameObject).onClick = onClickItem;
    }

    private void onClickItem(GameObject go)
    {
        // System lines ignore clicks, since there is no player to act on.
        if (indexSceneChatInfoItemVo.chatInfoType == CHAT_INFO_TYPE.SYSTEM)
            return;

        if (indexSceneChatInfoItemVo.uid.Equals(Model.userVo.uid))
        {
            Proxy.textTipProxy.addText("不能对自己进行操作！");
            return;
        }

        // The uid and message are stored on the chat proxy before the tip panel opens, so the
        // panel acts on this player.
        Proxy.chatProxy.selectedUid = indexSceneChatInfoItemVo.uid;
        Proxy.chatProxy.selectedChatInfo = indexSceneChatInfoItemVo.chatInfo;
        View.indexSceneView.indexSceneChatTipPanel.show(transform.position);
    }

    public override void updateData(System.Object data)
    {
        base.updateData(data);

        init();

        this.indexSceneChatInfoItemVo = data as IndexSceneChatInfoItemVo;
        if (this.indexSceneChatInfoItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);



        icon.transform.parent.localPosition = indexSceneChatInfoItemVo.iconPosition;
        icon.transform.parent.localEulerAngles = indexSceneChatInfoItemVo.iconRotation;
        // The avatar group is hidden whenever the name is, so system lines show neither.
        icon.transform.parent.gameObject.SetActive(indexSceneChatInfoItemVo.showName);

        labName.pivot = indexSceneChatInfoItemVo.namePivot;
        labName.gameObject.SetActive(indexSceneChatInfoItemVo.showName);
        labName.color = indexSceneChatInfoItemVo.textColor;
        labName.transform.localPosition = indexSceneChatInfoItemVo.namePosition;

        labContent.pivot = indexSceneChatInfoItemVo.contentPivot;
        labContent.text = indexSceneChatInfoItemVo.labContent;
        labContent.color = indexSceneChatInfoItemVo.textColor;
        labContent.transform.localPosition = indexSceneChatInfoItemVo.contentPosition;


        bgBubble.spriteName = indexSceneChatInfoItemVo.bgBubble;
        // The sizes are read after labContent.text is assigned. Content 40 high gives a bubble 58
        // high and a background 84 high.
        bgBubble.height = this.labContent.height + 18;
        bgBubble.transform.localPosition = indexSceneChatInfoItemVo.bubblePosition;
        bgBubble.transform.localEulerAngles = indexSceneChatInfoItemVo.bubbleRotation;

        bg.height = labContent.height + 44;

        vip.transform.localPosition = indexSceneChatInfoItemVo.vipPosition;
    }
}
