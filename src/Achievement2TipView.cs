/*
 * Pops up the tiers of one achievement Type with their claim state, titled from
 * Proxy.achievement2TipProxy.titlename. On show it rebuilds itemList from
 * Model.achievement2Vo.commonAchievement3ListCopy, which setAchievementTipList fills by that
 * proxy's type. It then flushes the grid and scrolls so the first unclaimed tier comes into view.
 * Awake and show both call init, and isInit limits the binding to one pass.
 */
using System.Collections.Generic;
using UnityEngine;

public class Achievement2TipView : UIBaseView {
    public GameObject btnClose;
    public GameObject btnRight;
    public GameObject btnLeft;
    public UILabel lab;
    public List<Achievement2TipItemVo> itemList = new List<Achievement2TipItemVo>();
    public UIScrollView achievementsItems;
    public DataGroup dataGrid;
    private bool isInit;
    private int index;

    private void init() {
        if (isInit) {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "achievementsItems" });
        Utils.setUiItemWithSameName(this, new string[] { "dataGrid" }, "achievementsItems");
        Utils.setUiItemWithSameName(this, new string[] { "btnClose" });
        Utils.setUiItemWithSameName(this, new string[] { "lab" }, "title");
        Utils.setUiItemWithSameName(this, new string[] { "btnLeft", "btnRight" }, "btn");
        // itemList is refilled in place rather than replaced, so the list handed to dataGrid here
        // stays the one that later flushes show.
        dataGrid.init(itemList, typeof(Achievement2TipItem));
        UIEventListener.Get(btnClose).onClick = onClickClose;
        UIEventListener.Get(btnLeft).onClick = onClickLeft;
        UIEventListener.Get(btnRight).onClick = onClickRight;
    }

    private void onClickLeft(GameObject go) {
        achievementsItems.GetComponent<ScrollSwitch>().switchAdd();
    }

    private void onClickRight(GameObject go) {
        achievementsItems.GetComponent<ScrollSwitch>().switchMin();
    }

    private void onClickClose(GameObject go) {
        hide();
    }

    private void Awake() {
        init();
    }

    public override void show() {
        init();
        base.show();
        redraw();
    }

    public void redraw() {
        redrawTitle();
        redrawTheTipItem();
    }

    private void redrawTheTipItem() {
        itemList.Clear();
        for (int i = 0; i < Model.achievement2Vo.commonAchievement3ListCopy.Count; i++) {
            itemList.Add(new Achievement2TipItemVo(Model.achievement2Vo.commonAchievement3ListCopy[i].achievementId, Model.achievement2Vo.commonAchievement3ListCopy[i].rewardState));
        }
        dataGrid.flushData();
        achievementsItems.ResetPosition();
        achievementsItems.GetComponent<ScrollSwitch>().updateBounds();
        // This runs last, so its manual offset is applied after ResetPosition.
        findTheIndex();
    }

    private void findTheIndex() {
        // FindIndex gives -1 when every tier is claimed. That case, and indexes 0 to 2, leave the
        // list at its reset position.
        index = itemList.FindIndex(x => x.rewardState == false);
        Debug.Log(index);
        if (index <= 2) {
            return;
        }
        if (index >= Model.achievement2Vo.commonAchievement3ListCopy.Count) {
            index = Model.achievement2Vo.commonAchievement3ListCopy.Count;
        }
        SpringPanel.Stop(achievementsItems.gameObject);
        // Each index past 2 shifts the panel 320 units left, e.g. index 5 gives x = -19.11133 - 3
        // * 320 = -979.11133.
        changePositionToSelected(achievementsItems.gameObject.transform, achievementsItems.gameObject.GetComponent<UIPanel>(), new Vector3(-19.11133f - ((index - 2) * 320), -98f));
    }

    /// <summary>
    /// Moves the panel transform to pos and subtracts the same offset from clipOffset, so the clip
    /// area keeps its place while the content shifts. E.g. moving x from 0 to -640 raises
    /// clipOffset.x by 640.
    /// </summary>
    public void changePositionToSelected(Transform mTrans, UIPanel mPanel, Vector3 pos) {
        var bef = mTrans.localPosition;
        var aft = pos;
        mTrans.localPosition = aft;
        var offset = aft - bef;
        var c = mPanel.clipOffset;
        c.x -= offset.x;
        c.y -= offset.y;
        mPanel.clipOffset = c;
    }
    private void redrawTitle() {
        lab.text = Proxy.achievement2TipProxy.titlename;
    }
}
