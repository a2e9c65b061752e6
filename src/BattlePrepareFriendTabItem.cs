using UnityEngine;

/// <summary>
/// Tab icon of the friend panel. A click opens the tab; hovering shows the tab's name as a tip.
/// </summary>
public class BattlePrepareFriendTabItem : BaseItemRender
{
    public UISprite bg;
    public GameObject red;

    private BattlePrepareFriendTabItemVo vo;
    private bool isInit;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "bg", "red" });
        UIEventListener.Get(gameObject).onClick = onClickItem;
        UIEventListener.Get(gameObject).onHover = onHoverItem;
    }

    private void onClickItem(GameObject go)
    {
        View.friendTipView.battlePrepareFriendPanel.selectIndex(vo.tabName);
    }

    private void onHoverItem(GameObject go, bool isHover)
    {
        if (isHover)
        {
            View.friendTipView.battlePrepareFriendPanel.onHoverShowTip(vo.tabName);
        }
        else
        {
            View.friendTipView.battlePrepareFriendPanel.onHoverHide();
        }
    }

    private void Awake()
    {
        init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        vo = data as BattlePrepareFriendTabItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        // The sprite name already tells selected from unselected.
        bg.spriteName = vo.bg;
        red.SetActive(vo.red);
    }
}
