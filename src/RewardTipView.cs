/*
 * Reward popup. show hides the grid and change tip, then after 0.3 seconds shows the grid filled
 * from Proxy.rewardTipProxy.rewardCommonItems. hide clears the proxy's items and runs the stored
 * close callback once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using protocol;

public class RewardTipView : UIBaseView
{
    public GameObject changeTip;

    public GameObject btnClose;

    public DataGroup rewardGrid;

    public List<RewardTipItemVo> rewardList = new List<RewardTipItemVo>();

    void Awake()
    {
        Utils.setUiItemWithSameName(this, new string[]{
            "rewardGrid",
            "changeTip",
            "btnClose"
        });
        rewardGrid.init(rewardList, typeof(RewardTipItem));
        UIEventListener.Get(btnClose).onClick = onClickClose;
    }

    private void onClickClose(GameObject go)
    {
        Proxy.rewardTipProxy.hide();
    }

    public override void show()
    {
        base.show();
        showChangeTip(false);
        rewardGrid.gameObject.SetActive(false);
        StopCoroutine(delayReward());
        StartCoroutine(delayReward());

    }

    public override void hide()
    {
        base.hide();
        Proxy.rewardTipProxy.reset();
        if (Proxy.rewardTipProxy.callback != null)
        {
            // The callback is cleared before it runs, so a callback that reopens the tip with a
            // new callback keeps the new one, and a second hide does not repeat the old one.
            var onClosed = Proxy.rewardTipProxy.callback;
            Proxy.rewardTipProxy.callback = null;
            onClosed();
        }
    }

    public void showChangeTip(bool isShow)
    {
        changeTip.SetActive(isShow);
    }

    IEnumerator delayReward()
    {
        yield return new WaitForSeconds(0.3f);
        rewardGrid.gameObject.SetActive(true);
        redrawRewardGrid();
    }

    public void redraw()
    {

    }

    void redrawRewardGrid()
    {
        // Rebuilt in place on each delayed show, with one RewardTipItemVo per CommonItem from the
        // proxy.
        rewardList.Clear();
        List<CommonItem> commonItems = Proxy.rewardTipProxy.rewardCommonItems;
        for (int i = 0; i < commonItems.Count; i++)
        {
            rewardList.Add(new RewardTipItemVo(commonItems[i]));
        }
        rewardGrid.flushData();
    }

}
