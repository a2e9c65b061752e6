/*
 * Shows one battle-mode entry on the index scene, built on the shared base battle item. The ALL
 * entry opens the battle panel on its normal tab instead of running the base click. The GRAB_BALL
 * entry first dispatches a GuideInterrupt event carrying that mode's guide id, then falls through
 * to the base click. The bgDown overlay follows the data's showLockedDown flag.
 */
using UnityEngine;
using protocol;

/// <summary>
/// IndexSceneModelView的数据ItemVo。
/// </summary>
public class IndexSceneModelItemVo : IndexSceneBaseBattlelItemVo
{
    public IndexSceneModelItemVo(BATTLE_TYPE battleType)
        : base(battleType)
    {
    }
}

/// <summary>
/// IndexSceneModelView的Item。
/// </summary>
public class IndexSceneModelItem : IndexSceneBaseBattlelItem
{
    public GameObject bgDown;

    private IndexSceneModelItemVo indexSceneModelItemVo;

    protected override void initItem()
    {
        base.initItem();

        Utils.setUiItemWithSameName(this, new string[] {
            "bgDown"
        }, "locked");
    }

    protected override void onClickItem(GameObject go)
    {
        // Returns early, so the base click handler is skipped for the ALL entry.
        if (indexSceneModelItemVo.battleType == BATTLE_TYPE.ALL)
        {
            Proxy.indexSceneBattleProxy.selectedBattleTab = IndexSceneBattleTabEnum.normal;
            Proxy.indexSceneBattleProxy.show();
            return;
        }

        if (indexSceneModelItemVo.battleType == BATTLE_TYPE.GRAB_BALL)
        {
            // Dispatched before base.onClickItem, so guide listeners react before the base click
            // handling.
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideInterrupt, Proxy.guideProxy.getGuideId(BATTLE_TYPE.GRAB_BALL)));
        }

        base.onClickItem(go);
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();

        // A null or foreign data object hides the item. Otherwise the item is shown and its
        // overlay follows showLockedDown.
        indexSceneModelItemVo = data as IndexSceneModelItemVo;
        if (indexSceneModelItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        bgDown.SetActive(indexSceneModelItemVo.showLockedDown);
    }
}
