/*
 * Head image picker: lists an account image followed by every id in BaseData.IconBaseMap, keeps
 * the chosen id in Proxy.userProxy.selectedHead, and sends HeadImageChangeRqst on confirm. show
 * hides the buy dialog, sends a one-time item count request, clears the selection to -1, redraws
 * and resets the scroll. selectHead only redraws, so the scroll position survives a selection
 * click.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class UserHeadPanel : MonoBehaviour
{
    public UserHeadBuyPanel userHeadBuyPanel;
    public GameObject btnSure;
    public GameObject btnClose;
    public DataGroup tabGrid;
    public DataGroup headGrid;
    public UIScrollView headItems;
    /// <summary>
    /// Passed to headGrid in init; redrawHeadGrid refills it in place.
    /// </summary>
    public List<UserHeadItemVo> headList = new List<UserHeadItemVo>();
    private bool isInit;
    private bool hasRqstItem;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.addUIItemComponent(this, new string[]
        {
            "userHeadBuyPanel",
        });
        Utils.setUiItemWithSameName(this, new string[]
        {
            "headGrid"
        }, "headItems");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "btnSure",
            "btnClose",
            "headItems",
        });
        headGrid.init(headList, typeof(UserHeadItem));

        UIEventListener.Get(btnSure).onClick = onClickSure;
        UIEventListener.Get(btnClose).onClick = onClickClose;
    }
    private void onClickSure(GameObject go)
    {
        long selectedHead = Proxy.userProxy.selectedHead;
        // -1 means nothing has been picked since the panel opened.
        if (selectedHead == -1)
        {
            Proxy.textTipProxy.addText("请选择头像");
            return;
        }
        // Choosing the image already worn only shows a tip.
        if (selectedHead == Model.userVo.commonUser.headImage)
        {
            Proxy.textTipProxy.addText("该头像已穿戴");
            return;
        }
        new HeadImageChangeRqst(selectedHead).send();
    }
    private void onClickClose(GameObject go)
    {
        hide();
    }
    void Awake()
    {
        init();
    }
    public void show()
    {
        init();
        gameObject.SetActive(true);
        userHeadBuyPanel.hide();
        if (!hasRqstItem)
        {
            new ItemNumListRqst(ITEM_TYPE.HEAD_IMAGE).send();
            hasRqstItem = true;
        }
        Proxy.userProxy.selectedHead = -1;
        redraw();
        resetHeadGrid();
    }
    public void hide()
    {
        gameObject.SetActive(false);
        View.userView.userDataPanel.userHeadDescPanel.hide();
    }
    public void selectHead(long head)
    {
        if (Proxy.userProxy.selectedHead == head)
        {
            return;
        }
        Proxy.userProxy.selectedHead = head;
        redraw();
    }
    
    public void redraw()
    {
        redrawHeadGrid();
    }
    private void redrawHeadGrid()
    {
        headList.Clear();
        // 10000 is the fallback id when the channel user name is empty or does not parse as a
        // number.
        long originalHead = 10000;
        if (!string.IsNullOrEmpty(Model.serverChannelVo.userName))
        {
            try
            {
                // For example, "123456" gives id 123456, which falls in the always-unlocked range;
                // a failed parse throws before the assignment, so originalHead stays 10000.
                originalHead = long.Parse(Model.serverChannelVo.userName);
            }
            catch (Exception)
            {
            }
        }
        // The account image always comes first, followed by the icon table in its key order.
        headList.Add(new UserHeadItemVo(originalHead));
        foreach (int id in BaseData.IconBaseMap.Keys)
        {
            headList.Add(new UserHeadItemVo(id));
        }
        headGrid.flushData();
    }
    private void resetHeadGrid()
    {
        headItems.ResetPosition();
    }
}
