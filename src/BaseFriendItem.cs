/*
 * Extends the user row with a friend's online status. After the base class draws the user data,
 * updateData sets the status text, color and icon from a BaseFriendItemVo and toggles the
 * do-not-disturb marker.
 */
using UnityEngine;

public class BaseFriendItem : BaseUserItem
{
    /// <summary>
    /// 在线头像
    /// </summary>
    public UISprite onlineState;

    /// <summary>
    /// 在线状态 时间
    /// </summary>
    public UILabel labOnlineState;

    /// <summary>
    /// 勿扰
    /// </summary>
    public UISprite friendDND;

    public BaseFriendItem()
    {
    }

    protected override void initItem()
    {
        base.initItem();
        // These two fields are bound under the onlineState child, and the do-not-disturb marker at
        // the item's root.
        Utils.setUiItemWithSameName(this, new string[] { "labOnlineState", "onlineState" }, "onlineState");
        Utils.setUiItemWithSameName(this, new string[] { "friendDND" }, string.Empty);
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        BaseFriendItemVo vo = data as BaseFriendItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        labOnlineState.text = vo.labOnlineState;
        labOnlineState.color = vo.onlineStateColor;
        onlineState.spriteName = vo.onlineState;
        // The marker is skipped when the field was not bound.
        if (friendDND != null)
            friendDND.gameObject.SetActive(vo.friendDND);
    }
}
