/*
 * Data and view for one avatar image cell in the head picker. UserHeadItemVo sorts ids into three
 * ranges to decide the lock state: below 1000 by skin ownership, 1000 to 9999 by the icon table's
 * cost type and item count, and 10000 or above always unlocked. The worn image is marked adorned
 * before any range is checked. UserHeadItem shows that state and builds hover text by the same
 * ranges. On click it opens the buy dialog for a locked image from 1000 to 9999, and otherwise
 * asks the head panel to select the image.
 */
using UnityEngine;
using protocol;

public class UserHeadItemVo : BaseUserItemVo
{
    public bool selected;
    public UserHeadItemState currentState;
    public UserHeadItemVo(long headImage)
        : base(string.Empty, headImage, 0, 0)
    {
        // Compared against the proxy at construction; the panel rebuilds all Vos after a selection
        // changes.
        selected = headImage == Proxy.userProxy.selectedHead;
        if (this.headImage == Model.userVo.commonUser.headImage)
        {
            currentState = UserHeadItemState.adorned;
        }
        else if (this.headImage < 1000)
        {
            // For example, id 500 is unlocked only if isSkinBuy(500) is true.
            if (Model.userVo.isSkinBuy((int)this.headImage))
            {
                currentState = UserHeadItemState.unlock;
            }
            else
            {
                currentState = UserHeadItemState.locked;
            }
        }
        else if (this.headImage < 10000)
        {
            IconBaseVo iconBaseVo = BaseData.IconBaseMap[(int)this.headImage];
            // A CostType of 0 or below unlocks the image outright; otherwise the player must hold
            // at least one HEAD_IMAGE item with this id.
            if (iconBaseVo.CostType <= 0)
            {
                currentState = UserHeadItemState.unlock;
            }
            else
            {
                int num = Model.userVo.getItemValue(ITEM_TYPE.HEAD_IMAGE, (int)headImage);
                if (num > 0)
                {
                    currentState = UserHeadItemState.unlock;
                }
                else
                {
                    currentState = UserHeadItemState.locked;
                }
            }
        }
        else
        {
            // From 10000 up, including the fallback account id, images are always unlocked.
            currentState = UserHeadItemState.unlock;
        }
    }
}

public class UserHeadItem : BaseUserItem
{
    public GameObject selected;
    
    private UIState uiState;
    private UserHeadItemVo userHeadItemVo;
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
            string desc = string.Empty;
            long headImage = userHeadItemVo.headImage;
            // Ids below 1000 leave the text empty, yet the popup is still shown.
            if (headImage < 1000)
            {
            }
            else if (headImage < 10000)
            {
                IconBaseVo iconBaseVo = BaseData.IconBaseMap[(int)headImage];
                desc = string.Format("[005cce]{0}[-][4b47ff]头像[-]\n[d73800]{1}[-]"
                    , iconBaseVo.Name, iconBaseVo.Des);
            }
            else
            {
                // Fixed text for ids from 10000 up.
                desc = "[005cce]账号[-][4b47ff]头像[-]\n[d73800]免费[-]";
            }
            View.userView.userDataPanel.userHeadDescPanel.show(desc, gameObject.transform.position, new Vector3(0, 80, 0));
        }
        else
        {
            View.userView.userDataPanel.userHeadDescPanel.hide();
        }
    }
    private void onClickItem(GameObject go)
    {
        long headImage = userHeadItemVo.headImage;
        // Only locked images from 1000 to 9999 open the buy dialog; ids in the other ranges go to
        // selection whatever their state.
        if (headImage < 1000)
        {
        }
        else if (headImage < 10000)
        {
            //付费头像
            if (userHeadItemVo.currentState == UserHeadItemState.locked)
            {
                View.userView.userDataPanel.userHeadPanel.userHeadBuyPanel.show(headImage);
                return;
            }
        }
        else
        {
        }
        // The panel ignores a repeat of the current selection.
        View.userView.userDataPanel.userHeadPanel.selectHead(userHeadItemVo.headImage);
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        userHeadItemVo = data as UserHeadItemVo;
        // A null or other data type hides the cell.
        if (userHeadItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        uiState.ChangeToState(userHeadItemVo.currentState.ToString());
        selected.SetActive(userHeadItemVo.selected);
    }
}
