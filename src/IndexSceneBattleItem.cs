/*
 * Extends the base battle item with a background sprite, a time-lock overlay, a slide-in animation
 * and new-player guide hooks. The vo names its background after the battle type's number.
 * showGuide starts the guide for a mode when the normal tab is selected and the mode is open. It
 * runs after each data update and again when the slide tween finishes. showTween interrupts that
 * guide, then replays the position and alpha tweens with a delay that grows with the item's index.
 * Clicks on non-one-versus-one modes choose a normal or DIY team from the selected tab.
 */
using UnityEngine;
using System;
using System.Linq;
using ProtoBuf;
using protocol;
using Spine.Unity;

public class IndexSceneBattleItemVo : IndexSceneBaseBattlelItemVo
{
    public string bg;

    public IndexSceneBattleItemVo(BATTLE_TYPE battleType)
        : base(battleType)
    {
        // For example, a battle type whose integer value is 3 gives the sprite name "battle_3".
        bg = string.Format("battle_{0}", (int)battleType);
    }
}

public class IndexSceneBattleItem : IndexSceneBaseBattlelItem
{

    public UISprite bg;
    public GameObject timeLocked;

    private IndexSceneBattleItemVo indexSceneBattleItemVo;

    TweenPosition tweenPosition;
    TweenAlpha tweenAlpha;


    public IndexSceneBattleItem() : base()
    {

    }

    protected override void initItem()
    {
        base.initItem();

        Utils.setUiItemWithSameName(this, new string[] { "bg" }, "");
        Utils.setUiItemWithSameName(this, new string[] { "timeLocked" }, "locked");

        this.tweenPosition = base.GetComponent<TweenPosition>();
        // Both tweens stay disabled until showTween configures and enables them, so they do not
        // play when the item is created.
        this.tweenPosition.enabled = false;

        this.tweenAlpha = base.GetComponent<TweenAlpha>();
        this.tweenAlpha.enabled = false;

        // Once the slide-in ends, the guide is raised at the item's final position rather than at
        // its start point.
        EventDelegate.Add(this.tweenPosition.onFinished, onTweenFinish);
    }

    private void onTweenFinish()
    {
        showGuide();
    }

    protected override void onClickItem(GameObject go)
    {
        // One-versus-one items use the base class click handling in this list.
        if (indexSceneBattleItemVo.battleType == BATTLE_TYPE.ONE_VS_ONE)
        {
            base.onClickItem(go);
            return;
        }

        if (!this.isBattleOpen())
            return;

        // Any running guide for this mode is interrupted before the prepare screen opens.
        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideInterrupt, Proxy.guideProxy.getGuideId(indexSceneBattleItemVo.battleType)));
        // The normal tab gives TEAM_TYPE.NORMAL__, and any other tab, such as room, gives
        // TEAM_TYPE.DIY.
        Model.battleVo.teamType = Proxy.indexSceneBattleProxy.selectedBattleTab == IndexSceneBattleTabEnum.normal ? TEAM_TYPE.NORMAL__ : TEAM_TYPE.DIY;
        Model.battleVo.battleType = this.vo.battleType;
        Proxy.battlePrepareProxy.show();
    }

    public override void updateData(System.Object data)
    {
        base.updateData(data);

        init();

        // base.updateData has already stored vo; this second cast keeps the subclass fields. A
        // plain base vo fails the cast and hides the item.
        this.indexSceneBattleItemVo = data as IndexSceneBattleItemVo;
        if (this.indexSceneBattleItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);


        bg.spriteName = indexSceneBattleItemVo.bg;


        timeLocked.SetActive(indexSceneBattleItemVo.showTimeLocked);

        showGuide();
    }

    void showGuide()
    {
        // The guide is only requested on the normal tab and only for modes the player's level has
        // unlocked.
        if (Proxy.indexSceneBattleProxy.selectedBattleTab == IndexSceneBattleTabEnum.normal && Proxy.indexSceneBattleProxy.isBattleOpen(indexSceneBattleItemVo.battleType))
        {

            var guideId = Proxy.guideProxy.getGuideId(indexSceneBattleItemVo.battleType);
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideModelStart, new GuideModelItemVo(guideId, this.transform.position, new UnityEngine.Vector3(0, 0, 0))));
        }
    }

    public void showTween()
    {
        if (Proxy.indexSceneBattleProxy.selectedBattleTab == IndexSceneBattleTabEnum.normal)
        {
            var guideId = Proxy.guideProxy.getGuideId(indexSceneBattleItemVo.battleType);
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideInterrupt, guideId));
        }
        // The item slides 50 units leftward into its current local position.
        this.tweenPosition.to = this.transform.localPosition;
        this.tweenPosition.from = this.transform.localPosition + new Vector3(50, 0, 0);
        this.tweenPosition.duration = 0.1f;
        // Items start one after another; index 3 gives a 0.15 s delay.
        this.tweenPosition.delay = this.index * 0.05f;
        this.tweenPosition.ResetToBeginning();
        this.tweenPosition.enabled = true;


        this.tweenAlpha.duration = 0.1f;
        this.tweenAlpha.delay = this.index * 0.05f;
        this.tweenAlpha.ResetToBeginning();
        this.tweenAlpha.enabled = true;


        // Set after the tweens are reset, so the item sits at x 1260 until its delayed position
        // tween starts moving it.
        this.transform.localPosition = new Vector3(1260, 0, 0);
    }
}
