/*
 * Builds the battle screen's tab buttons. Each tab vo takes its selected flag from the proxy's
 * selectedBattleTab at the moment it is constructed. A click hands the tab's enum to the view's
 * selectTab, which changes the selection and rebuilds the vos so the flags match. Only the room
 * tab shows a tip label, and which of its two tip objects shows depends on whether it is selected.
 */
using UnityEngine;
using System;
using protocol;
using ProtoBuf;

public class IndexSceneBattleTabItemVo : BaseTabItemVo
{
    public IndexSceneBattleTabEnum indexSceneBattleTabEnum;

    /// <summary>
    /// The selected state is fixed at construction, so after selectedBattleTab changes, the vos
    /// must be created again to show the new selection.
    /// </summary>
    public IndexSceneBattleTabItemVo(string labName, IndexSceneBattleTabEnum indexSceneBattleTabEnum) : base(labName, indexSceneBattleTabEnum == Proxy.indexSceneBattleProxy.selectedBattleTab)
    {
        this.indexSceneBattleTabEnum = indexSceneBattleTabEnum;
    }
}

public class IndexSceneBattleTabItem : BaseTabItem
{

    public GameObject labTip;
    public GameObject labSelectedTip;

    private IndexSceneBattleTabItemVo indexSceneBattleTabItemVo;


    public IndexSceneBattleTabItem():base()
    {
    }

    protected override void initItem()
    {
        base.initItem();

        Utils.setUiItemWithSameName(this, new string[] { "labTip", "labSelectedTip" }, "");

    }

    protected override void onClickItem(GameObject go)
    {
        // Selection is handled by the view, which ignores a click on the tab that is already
        // selected.
        View.indexSceneBattleView.selectTab(indexSceneBattleTabItemVo.indexSceneBattleTabEnum);
    }

    public override void updateData(System.Object data)
    {
        base.updateData(data);

        this.indexSceneBattleTabItemVo = data as IndexSceneBattleTabItemVo;
        if (this.indexSceneBattleTabItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        // The room tab shows labTip while unselected and labSelectedTip while selected. The normal
        // tab shows neither.
        labTip.SetActive(this.indexSceneBattleTabItemVo.indexSceneBattleTabEnum == IndexSceneBattleTabEnum.room && !indexSceneBattleTabItemVo.selected);
        labSelectedTip.SetActive(this.indexSceneBattleTabItemVo.indexSceneBattleTabEnum == IndexSceneBattleTabEnum.room && indexSceneBattleTabItemVo.selected);
    }
}
