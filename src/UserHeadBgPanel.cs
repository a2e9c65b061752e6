/*
 * Frame picker panel: lists avatar frames from BaseData.PictureFrameBaseMap for the selected tab
 * and lets the player pick one to wear. The selection and current tab live in Proxy.userProxy, not
 * in the panel, and the tab and frame Vos read them when built. selectTab and selectHeadBg
 * therefore store the new value and call redraw, which rebuilds every item. show resets the tab to
 * rank and the selection to -1, and confirm sends HeadBoxChangeRqst only for a selection that is
 * set and not already worn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class UserHeadBgPanel : MonoBehaviour
{
    public GameObject btnClose;
    public GameObject btnSure;
    public DataGroup headBgGrid;
    public DataGroup tabGrid;
    public List<UserHeadBgTabItemVo> tabList;
    public List<UserHeadBgItemVo> headBgList;
    public UIScrollView headBgItems;
    private bool isInit;
    /// <summary>
    /// Lets the frame item count request go out only on the first show of this component.
    /// </summary>
    private bool hasRqstItem;
    /// <summary>
    /// Maps each tab to its label; tabs are built in this dictionary's order, and it holds only the
    /// rank tab.
    /// </summary>
    private Dictionary<UserHeadBgTabEnum, string> tabNames;
    /// <summary>
    /// The lists are created here, before init passes them to the grids.
    /// </summary>
    public UserHeadBgPanel()
    {
        tabList = new List<UserHeadBgTabItemVo>();
        headBgList = new List<UserHeadBgItemVo>();
        tabNames = new Dictionary<UserHeadBgTabEnum, string>
        {
            { UserHeadBgTabEnum.rank, "排位" }
        };
    }
    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[]
        {
            "headBgGrid"
        }, "headBgItems");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "tabGrid",
            "btnClose",
            "btnSure",
            "headBgItems"
        });
        tabGrid.init(tabList, typeof(UserHeadBgTabItem));
        headBgGrid.init(headBgList, typeof(UserHeadBgItem));
        UIEventListener.Get(btnClose).onClick = onClickClose;
        UIEventListener.Get(btnSure).onClick = onClickSure;
    }
    private void onClickClose(GameObject go)
    {
        hide();
    }
    private void onClickSure(GameObject go)
    {
        int selectedHeadBg = Proxy.userProxy.selectedHeadBg;
        // -1 marks no selection; show and selectTab set it.
        if (selectedHeadBg == -1)
        {
            Proxy.textTipProxy.addText("请选择头像框");
            return;
        }
        if (selectedHeadBg == Model.userVo.commonUser.headBoxId)
        {
            Proxy.textTipProxy.addText("该头像框已穿戴");
            return;
        }
        // The panel is not closed after sending.
        new HeadBoxChangeRqst(selectedHeadBg).send();
    }
    void Awake()
    {
        init();
    }
    public void show()
    {
        init();
        gameObject.SetActive(true);
        if (!hasRqstItem)
        {
            new ItemNumListRqst(ITEM_TYPE.HEAD_BOX_ID).send();
            hasRqstItem = true;
        }
        Proxy.userProxy.selectedHeadBgTab = UserHeadBgTabEnum.rank;
        // Clears any selection left over from an earlier opening.
        Proxy.userProxy.selectedHeadBg = -1;
        redraw();
    }
    public void hide()
    {
        gameObject.SetActive(false);
        View.userView.userDataPanel.userHeadDescPanel.hide();
    }
    public void selectTab(UserHeadBgTabEnum userHeadBgTabEnum)
    {
        // Clicking the current tab does nothing, so the selection is kept.
        if (Proxy.userProxy.selectedHeadBgTab == userHeadBgTabEnum)
        {
            return;
        }
        // Changing tab drops the selection, since the new tab lists frames of a different Type.
        Proxy.userProxy.selectedHeadBg = -1;
        Proxy.userProxy.selectedHeadBgTab = userHeadBgTabEnum;
        redraw();
    }
    public void selectHeadBg(int headBg)
    {
        // Clicking the frame that is already selected skips the redraw.
        if (Proxy.userProxy.selectedHeadBg == headBg)
        {
            return;
        }
        Proxy.userProxy.selectedHeadBg = headBg;
        redraw();
    }

    public void redraw()
    {
        redrawTabGrid();
        redrawHeadBgGrid();
    }
    private void redrawTabGrid()
    {
        tabList.Clear();
        foreach (UserHeadBgTabEnum userHeadBgTabEnum in tabNames.Keys)
        {
            string tabName = tabNames[userHeadBgTabEnum];
            tabList.Add(new UserHeadBgTabItemVo(tabName, userHeadBgTabEnum));
        }
        tabGrid.flushData();
    }
    private void redrawHeadBgGrid()
    {
        headBgList.Clear();
        // The tab value plus one is the Type matched in the table; a tab whose value is 0 lists
        // frames of Type 1.
        List<int> headBgIdList = getHeadBgIdList((int)Proxy.userProxy.selectedHeadBgTab + 1);
        // Reverses the table's enumeration order for display.
        headBgIdList.Reverse();
        for (int i = 0; i < headBgIdList.Count; i++)
        {
            headBgList.Add(new UserHeadBgItemVo(headBgIdList[i]));
        }
        headBgGrid.flushData();
        // Scroll resets on every redraw, including after a selection click.
        headBgItems.ResetPosition();
    }
    private List<int> getHeadBgIdList(int type)
    {
        List<int> headBgIdList = new List<int>();
        foreach (PictureFrameBaseVo pictureFrameBaseVo in BaseData.PictureFrameBaseMap.Values)
        {
            if (pictureFrameBaseVo.Type == type)
            {
                headBgIdList.Add(pictureFrameBaseVo.Id);
            }
        }
        return headBgIdList;
    }
}
