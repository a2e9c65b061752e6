/*
 * Lays out one private-chat bubble. ChatInfoItemVo compares the sender's uid with the local
 * user's: other players' messages get the "private_other" sprite with left pivots and left-side
 * positions, and the user's own messages get "private_my" with right pivots and right-side
 * positions. ChatInfoItem then applies those values to its widgets in updateData.
 */
using protocol;
using UnityEngine;

public class ChatInfoItemVo : BaseUserItemVo
{
    public string bg;
    public string labContent;
    public Vector3 iconPosition;
    public Vector3 bgPosition;
    public Vector3 contentPosition;
    public Vector3 vipPosition;
    public UIWidget.Pivot contentPivot;
    public UIWidget.Pivot namePivot;
    public Color nameColor;
    public Color contentColor;

    public ChatInfoItemVo(ChatInfo chatInfo)
        : base(chatInfo)
    {
        labContent = chatInfo.text;
        // base(chatInfo) runs before this body. The name's x position depends on showVip: -137
        // instead of -168 on the left side, and 162 instead of 186 on the right.
        if (!chatInfo.uid.Equals(Model.userVo.uid))
        {
            contentPivot = UIWidget.Pivot.TopLeft;
            namePivot = UIWidget.Pivot.Left;
            bg = "private_other";
            iconPosition = new Vector3(-219, -3, 0);
            bgPosition = new Vector3(3, 10, 0);
            namePosition = showVip ? new Vector3(-137, 23, 0) : new Vector3(-168, 23f, 0);
            contentPosition = new Vector3(-166, 1, 0);
            nameColor = Utils.hexToColor("0564ad");
            contentColor = Utils.hexToColor("e7f6ff");
            vipPosition = new Vector3(-155, 23, 0);
        }
        else
        {
            contentPivot = UIWidget.Pivot.TopRight;
            namePivot = UIWidget.Pivot.Right;
            bg = "private_my";
            iconPosition = new Vector3(240, -5, 0);
            bgPosition = new Vector3(22, 5, 0);
            namePosition = showVip ? new Vector3(162, 18, 0) : new Vector3(186, 18, 0);
            contentPosition = new Vector3(186, -4, 0);
            nameColor = Utils.hexToColor("3a8800");
            contentColor = Utils.hexToColor("ffffff");
            vipPosition = new Vector3(180, 19, 0);
        }
    }
}
public class ChatInfoItem : BaseUserItem
{
    public UISprite bg;
    public UILabel labContent;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[] { "labContent", "bg" }, string.Empty);
    }

    public override void updateData(object data)
    {
        base.updateData(data);

        init();

        ChatInfoItemVo chatInfoItemVo = data as ChatInfoItemVo;

        // A null or non-ChatInfoItemVo argument (the as cast gives null) hides the row instead of
        // drawing it.
        if (chatInfoItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        labContent.pivot = chatInfoItemVo.contentPivot;
        labName.pivot = chatInfoItemVo.namePivot;

        labContent.text = chatInfoItemVo.labContent;
        bg.spriteName = chatInfoItemVo.bg;

        // Moves the icon's parent, so everything under that parent moves with the icon.
        icon.transform.parent.localPosition = chatInfoItemVo.iconPosition;
        bg.transform.localPosition = chatInfoItemVo.bgPosition;
        labName.transform.localPosition = chatInfoItemVo.namePosition;
        labContent.transform.localPosition = chatInfoItemVo.contentPosition;
        labName.color = chatInfoItemVo.nameColor;
        labContent.color = chatInfoItemVo.contentColor;
        // Runs after the new text is assigned so the bubble follows the label's height, with 6
        // units of margin.
        bg.height = labContent.height + 6;
        vip.transform.localPosition = chatInfoItemVo.vipPosition;
    }
}
