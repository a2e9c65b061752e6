/*
 * Describes and renders one avatar frame cell in the frame picker. UserHeadBgItemVo works out at
 * construction whether the frame is selected, by matching Proxy.userProxy.selectedHeadBg, and
 * whether it is worn, unlocked or locked, by checking its lock conditions against the local
 * player's data. UserHeadBgItem shows that state through its UIState and shows a description popup
 * on hover. Clicks on cells that are not locked go to the frame panel's selectHeadBg, whose redraw
 * builds fresh Vos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class UserHeadBgItemVo : BaseUserItemVo
{
    /// <summary>
    /// Set once at construction from the proxy; a selection change shows only after the panel
    /// rebuilds the items.
    /// </summary>
    public bool selected;
    public UserHeadBgItemState currentState;
    public UserHeadBgItemVo(int headBoxId)
        : base(string.Empty, 1, headBoxId, 0)
    {
        this.icon = string.Empty;
        selected = headBoxId == Proxy.userProxy.selectedHeadBg;
        // The worn frame is adorned whatever its lock conditions.
        if (this.headBoxId == Model.userVo.commonUser.headBoxId)
        {
            currentState = UserHeadBgItemState.adorned;
        }
        else
        {
            bool isUnlock = false;
            // The frame row and its lock condition list are read by indexer with no presence
            // check.
            PictureFrameBaseVo pictureFrameBaseVo = BaseData.PictureFrameBaseMap[headBoxId];
            IList<LockConBaseVo> lockConBaseVoList = BaseData.LockConBaseMap[pictureFrameBaseVo.LockId];
            // isUnlock becomes true on the first condition the player does not meet, which ends
            // the loop and gives the locked state; the frame is unlocked only when every condition
            // is met, including when the list is empty.
            foreach (LockConBaseVo lockConBaseVo in lockConBaseVoList)
            {
                switch (lockConBaseVo.LockCon)
                {
                    //vip
                    case 1:
                        // Fails when the VIP level is below LockNum: with LockNum 3, level 2 fails
                        // and level 3 passes.
                        if (Model.userVo.commonUser.vipLevel < lockConBaseVo.LockNum)
                        {
                            isUnlock = true;
                        }
                        break;
                    //排位段位
                    case 2:
                        if (Model.userVo.commonArenaUser.MaxRankId < lockConBaseVo.LockNum)
                        {
                            isUnlock = true;
                        }
                        break;
                    //购买专属礼包
                    case 3:
                        if (!Model.userVo.isSkinBuy(lockConBaseVo.LockNum))
                        {
                            isUnlock = true;
                        }
                        break;
                    //亲密度
                    case 5:
                        int closeness = Model.friendVo.getNumOfIntimacy(100);
                        if (closeness < lockConBaseVo.LockNum)
                        {
                            isUnlock = true;
                        }
                        break;
                    default:
                        // Any other condition type passes only if the player holds at least one of
                        // this frame as a HEAD_BOX_ID item.
                        int num = Model.userVo.getItemValue(ITEM_TYPE.HEAD_BOX_ID, this.headBoxId);
                        if (num <= 0)
                        {
                            isUnlock = true;
                        }
                        break;
                }
                if (isUnlock)
                {
                    break;
                }
            }
            if (isUnlock)
            {
                currentState = UserHeadBgItemState.locked;
            }
            else
            {
                currentState = UserHeadBgItemState.unlock;
            }
        }
    }
}

public class UserHeadBgItem : BaseUserItem
{
    private UIState uiState;
    public GameObject selected;
    private UserHeadBgItemVo userHeadBgItemVo;
    /// <summary>
    /// Binds the selected child and registers hover and click on the cell's own GameObject.
    /// </summary>
    protected override void initItem()
    {
        base.initItem();

        uiState = GetComponent<UIState>();
        Utils.setUiItemWithSameName(this, new string[]
        {
            "selected"
        });

        UIEventListener.Get(gameObject).onClick = onClickItem;
        UIEventListener.Get(gameObject).onHover = onHoverItem;
    }
    private void onHoverItem(GameObject go, bool isHover)
    {
        if (isHover)
        {
            // The popup text is the frame's name and description from the table, placed 80 units
            // above the cell.
            PictureFrameBaseVo pictureFrameBaseVo = BaseData.PictureFrameBaseMap[userHeadBgItemVo.headBoxId];
            string desc = string.Format("[005cce]{0}[-][4b47ff]头像框[-]\n[d73800]{1}[-]"
                , pictureFrameBaseVo.Name, pictureFrameBaseVo.Des);
            View.userView.userDataPanel.userHeadDescPanel.show(desc, gameObject.transform.position, new Vector3(0, 80, 0));
        }
        else
        {
            View.userView.userDataPanel.userHeadDescPanel.hide();
        }
    }
    private void onClickItem(GameObject go)
    {
        // Locked frames cannot be selected; worn and unlocked ones can.
        if (userHeadBgItemVo.currentState == UserHeadBgItemState.locked)
        {
            return;
        }
        View.userView.userDataPanel.userHeadBgPanel.selectHeadBg(userHeadBgItemVo.headBoxId);
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        userHeadBgItemVo = data as UserHeadBgItemVo;
        // Anything other than a UserHeadBgItemVo, including null, hides the cell.
        if (userHeadBgItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        uiState.ChangeToState(userHeadBgItemVo.currentState.ToString());
        selected.SetActive(userHeadBgItemVo.selected);
        // The icon is hidden so only the frame shows.
        icon.gameObject.SetActive(false);
    }
}
