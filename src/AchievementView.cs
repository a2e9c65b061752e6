/*
 * Lists the first achievement screen's rows with claimable ones before the rest, and shows the
 * money bar while the screen is open. show rebuilds achievementList from
 * Proxy.achievementProxy.commonAchievementList and flushes the grid. The back button hides the
 * screen through the proxy.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementView : ModuleBaseView
{
    public GameObject btnBack;
    public UIScrollView achievementItems;
    /// <summary>
    /// Handed to the grid once in init, so redrawAchievementGrid refills this same object rather
    /// than assigning a new list.
    /// </summary>
    public List<AchievementItemVo> achievementList = new List<AchievementItemVo>();
    public List<AchievementItemVo> achievementListCopy = new List<AchievementItemVo>();
    public DataGroup achievementGrid;
    private bool isInit;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new[] { "achievementGrid" }, "achievementItems");
        Utils.setUiItemWithSameName(this, new[] { "btnBack", "achievementItems" }, string.Empty);
        achievementGrid.init(achievementList, typeof(AchievementItem));
        UIEventListener.Get(btnBack).onClick = onClickBack;
    }

    private void onClickBack(GameObject go)
    {
        Proxy.achievementProxy.hide();
    }

    void Awake()
    {
        init();
    }



    public override void show()
    {
        base.show();

        gameObject.SetActive(true);

        Proxy.userMoneyProxy.show();

        redraw();
    }

    private void redraw()
    {
        redrawAchievementGrid();
    }

    private void redrawAchievementGrid()
    {
        // mType is cleared so AchievementItem's one-row-per-type check starts fresh for this
        // rebuild.
        Proxy.achievementProxy.mType.Clear();
        achievementList.Clear();
        achievementListCopy.Clear();

        for (var i = 0; i < Proxy.achievementProxy.commonAchievementList.Count; i++)
        {
            achievementListCopy.Add(new AchievementItemVo(Proxy.achievementProxy.commonAchievementList[i].achievementId, Proxy.achievementProxy.commonAchievementList[i].goalNum, Proxy.achievementProxy.commonAchievementList[i].rewardState));
        }

        // achievementListCopy and commonAchievementList share indexes, so isGet read at i selects
        // the matching server entry. Server entries A, B and C, with only B at its goal, come out
        // in the order B, A, C.
        for (var i = 0; i < achievementListCopy.Count; i++)
        {
            if (achievementListCopy[i].isGet)
            {
                achievementList.Add(new AchievementItemVo(Proxy.achievementProxy.commonAchievementList[i].achievementId, Proxy.achievementProxy.commonAchievementList[i].goalNum, Proxy.achievementProxy.commonAchievementList[i].rewardState));
            }
        }

        for (var i = 0; i < achievementListCopy.Count; i++)
        {
            if (!achievementListCopy[i].isGet)
            {
                achievementList.Add(new AchievementItemVo(Proxy.achievementProxy.commonAchievementList[i].achievementId, Proxy.achievementProxy.commonAchievementList[i].goalNum, Proxy.achievementProxy.commonAchievementList[i].rewardState));
          }
        }

        achievementGrid.flushData();
        achievementItems.ResetPosition();
        // Reset after the flush, so only the rebuild that follows a claim blinks rows of the
        // claimed type.
        Proxy.achievementProxy.type = 0;
    }

    public override void hide()
    {
        base.hide();
        Proxy.userMoneyProxy.hide();
    }
}
