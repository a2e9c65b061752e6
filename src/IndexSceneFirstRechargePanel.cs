/*
 * Shows the first-recharge reward window. The panel builds three reward entries with giftIndex 1
 * to 3 on every redraw. Each entry reads Proxy.indexSceneProxy.commonFirstRecharge when it is
 * constructed and decides whether its claim button shows. Clicking a claim button sends
 * FirstRechargeRewardRqst with that entry's giftIndex. The recharge button shows only while
 * isFirstRecharge is false. Because entries store proxy state when they are built, a change in
 * that state only appears after redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

/// <summary>
/// IndexSceneFirstRechargeView的数据ItemVo。
/// </summary>
public class IndexSceneFirstRechargeItemVo
{
    public int giftIndex;
    public bool showGet;

    /// <summary>
    /// showGet is set once here and does not depend on this entry's giftIndex, so all three entries
    /// agree. With isFirstRecharge true and giftIndex 0 the result is true; with giftIndex 2 or
    /// isFirstRecharge false it is false.
    /// </summary>
    public IndexSceneFirstRechargeItemVo(int giftIndex)
    {
        this.giftIndex = giftIndex;

        CommonFirstRecharge commonFirstRecharge = Proxy.indexSceneProxy.commonFirstRecharge;
        showGet = commonFirstRecharge.isFirstRecharge && commonFirstRecharge.giftIndex == 0;
    }
}

/// <summary>
/// IndexSceneFirstRechargeView的Item。
/// </summary>
public class IndexSceneFirstRechargeItem : BaseItemRender
{
    public GameObject btnGet;

    private bool isInit;

    private IndexSceneFirstRechargeItemVo indexSceneFirstRechargeItemVo;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.addUIItemComponent(this, new string[] {
            "rewardItem1", "rewardItem2"
        });

        Utils.setUiItemWithSameName(this, new string[] {
            "rewardItem1", "rewardItem2", "btnGet"
        });

        UIEventListener.Get(btnGet).onClick = onClickGet;
    }

    private void onClickGet(GameObject go)
    {
        new FirstRechargeRewardRqst(indexSceneFirstRechargeItemVo.giftIndex).send();
    }

    private void Awake()
    {
        init();
    }

    /// <summary>
    /// Null or foreign data hides the item. Otherwise, only the claim button's visibility changes
    /// with the data.
    /// </summary>
    public override void updateData(object data)
    {
        base.updateData(data);
        init();

        indexSceneFirstRechargeItemVo = data as IndexSceneFirstRechargeItemVo;
        if (indexSceneFirstRechargeItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        btnGet.SetActive(indexSceneFirstRechargeItemVo.showGet);
    }
}

/// <summary>
/// IndexSceneFirstRechargeView的Panel。
/// </summary>
public class IndexSceneFirstRechargePanel : MonoBehaviour
{
    public GameObject btnClose;
    public GameObject btnRecharge;

    public List<IndexSceneFirstRechargeItemVo> rewardList = new List<IndexSceneFirstRechargeItemVo>();
    public DataGroup rewardGrid;

    private bool isInit;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] {
            "rewardGrid", "btnRecharge", "btnClose"
        });

        // The grid keeps working from this rewardList instance, which redrawRewardGrid clears and
        // refills in place.
        rewardGrid.init(rewardList, typeof(IndexSceneFirstRechargeItem));

        UIEventListener.Get(btnRecharge).onClick = onClickRecharge;
        UIEventListener.Get(btnClose).onClick = onClickClose;
    }

    private void onClickRecharge(GameObject go)
    {
    }

    private void onClickClose(GameObject go)
    {
        hide();
    }

    private void Awake()
    {
        init();
    }

    public void show()
    {
        init();

        gameObject.SetActive(true);
        redraw();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void redraw()
    {
        redrawBtn();
        redrawRewardGrid();
    }

    private void redrawBtn()
    {
        // Visible only before the first recharge. After the first recharge, claiming happens
        // through the item buttons instead.
        btnRecharge.SetActive(!Proxy.indexSceneProxy.commonFirstRecharge.isFirstRecharge);
    }

    private void redrawRewardGrid()
    {
        rewardList.Clear();

        // Builds exactly three entries numbered 1, 2 and 3. That number is what the reward request
        // sends.
        for (int i = 1; i <= 3; i++)
        {
            rewardList.Add(new IndexSceneFirstRechargeItemVo(i));
        }

        rewardGrid.flushData();
    }
}
