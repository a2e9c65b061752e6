/*
 * Shows the main achievement screen: a tab row built from tab2Name and a grid of per-Type summary
 * entries from Model.achievement2Vo.commonAchievementListCopy. show resets the selected tab to all
 * and redraws. A tab click goes through selectTab, which stores the tab in
 * Proxy.achievement2Proxy.selectedTab and redraws both the tabs and the grid. Both grids use
 * itemList and tabList, which are cleared and refilled in place on each redraw.
 */
using System.Collections.Generic;
using UnityEngine;

public class Achievement2View : ModuleBaseView {
    public GameObject btnBack;
    public UIScrollView achievementItems;
    public DataGroup tabGrid;
    public DataGroup dataGroup;
    public Achievement2InfoPanel infoPanel;
    public List<Achievement2ItemVo> itemList;
    public List<Achievement2TabItemVo> tabList;
    /// <summary>
    /// Maps each tab enum to its label. Each entry becomes one tab button, in this dictionary's
    /// enumeration order.
    /// </summary>
    private Dictionary<AchievementTabEnum, string> tab2Name;

    public Achievement2View() {
        itemList = new List<Achievement2ItemVo>();
        tabList = new List<Achievement2TabItemVo>();
        tab2Name = new Dictionary<AchievementTabEnum, string> {
            {AchievementTabEnum.all, "全部"},
            {AchievementTabEnum.notHad, "未拥有"},
        };
    }

    private void Awake() {
        Utils.setUiItemWithSameName(this, new string[] { "btnBack", "tabGrid", "achievementItems" });
        Utils.setUiItemWithSameName(this, new string[] { "dataGroup" }, "achievementItems");
        Utils.addUIItemComponent(this, new string[] { "infoPanel" });
        tabGrid.init(tabList, typeof(Achievement2TabItem));
        dataGroup.init(itemList, typeof(Achievement2Item));
        UIEventListener.Get(btnBack).onClick = onClickBack;
    }

    private void onClickBack(GameObject go) {
        Proxy.achievement2Proxy.hide();
    }

    public override void show() {
        base.show();
        infoPanel.show();
        Proxy.userMoneyProxy.show();
        // Each opening starts on the all tab, whatever tab was selected when the view was last
        // hidden.
        Proxy.achievement2Proxy.selectedTab = AchievementTabEnum.all;
        redraw();
    }

    public void selectTab(AchievementTabEnum achievementTabEnum) {
        // Clicking the tab that is already selected does nothing.
        if (Proxy.achievement2Proxy.selectedTab == achievementTabEnum) {
            return;
        }
        Proxy.achievement2Proxy.selectedTab = achievementTabEnum;
        // The tabs are rebuilt as well, since each Achievement2TabItemVo reads selectedTab only
        // when it is constructed.
        redrawTabInfo();
    }

    public void redraw() {
        redrawTabInfo();
    }

    private void redrawTabInfo() {
        redrawTabGrid();
        redrawTabPanel();
    }

    private void redrawTabPanel() {
        itemList.Clear();

        // Both tabs read the same copied list. notHad keeps only entries that are unclaimed and
        // whose goalNum is still below the table GoalNum, e.g. 30 of 50 is kept and 50 of 50 is
        // dropped.
        switch (Proxy.achievement2Proxy.selectedTab) {
            case AchievementTabEnum.all:
                for (int i = 0; i < Model.achievement2Vo.commonAchievementListCopy.Count; i++) {
                    itemList.Add(new Achievement2ItemVo(
                        Model.achievement2Vo.commonAchievementListCopy[i].achievementId,
                        Model.achievement2Vo.commonAchievementListCopy[i].rewardState,
                        Model.achievement2Vo.commonAchievementListCopy[i].goalNum));
                }
                dataGroup.flushData();
                achievementItems.ResetPosition();
                break;
            case AchievementTabEnum.notHad:
                for (int i = 0; i < Model.achievement2Vo.commonAchievementListCopy.Count; i++) {
                    if (!Model.achievement2Vo.commonAchievementListCopy[i].rewardState
                        && Model.achievement2Vo.commonAchievementListCopy[i].goalNum < BaseData.AchievementBaseMap[Model.achievement2Vo.commonAchievementListCopy[i].achievementId].GoalNum) {
                        itemList.Add(new Achievement2ItemVo(
                            Model.achievement2Vo.commonAchievementListCopy[i].achievementId,
                            Model.achievement2Vo.commonAchievementListCopy[i].rewardState,
                            Model.achievement2Vo.commonAchievementListCopy[i].goalNum));
                    }
                }
                dataGroup.flushData();
                achievementItems.ResetPosition();
                break;
            default:
                break;
        }

    }

    public override void hide() {
        base.hide();
        // Also hides the money bar that show opened.
        Proxy.userMoneyProxy.hide();
    }


    private void redrawTabGrid() {
        // Tab items are recreated on each redraw so their selected flag follows the current
        // selectedTab.
        tabList.Clear();
        var itor = tab2Name.GetEnumerator();
        while (itor.MoveNext()) {
            AchievementTabEnum tabEnum = itor.Current.Key;
            string tabName = itor.Current.Value;
            tabList.Add(new Achievement2TabItemVo(tabName, tabEnum));
        }
        tabGrid.flushData();
    }
}
