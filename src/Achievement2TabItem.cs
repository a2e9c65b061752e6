/*
 * Renders one tab button of Achievement2View. Clicking it asks the view to switch to the tab
 * stored in its data, and data that is not Achievement2TabItemVo hides it.
 */
using UnityEngine;

public class Achievement2TabItem : BaseTabItem {
    private Achievement2TabItemVo achievement2TabVo;

    protected override void onClickItem(GameObject go) {
        View.achievement2View.selectTab(achievement2TabVo.currentTabEnum);
    }

    public override void updateData(object data) {
        base.updateData(data);
        achievement2TabVo = data as Achievement2TabItemVo;
        if (achievement2TabVo == null) {
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);
    }
}
