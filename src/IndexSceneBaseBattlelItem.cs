/*
 * Drives a single battle-mode entry in the battle list and serves as the base class for the richer
 * battle item. updateData stores the IndexSceneBaseBattlelItemVo and sets the lock labels, the
 * lock overlay and the tip button from it. A click first checks the player's level against the
 * open table for the battle type. If the mode is open, one-versus-one sends a season-info request,
 * and every other type writes the battle and team type into Model.battleVo and opens the prepare
 * screen.
 */
using UnityEngine;
using System;
using ProtoBuf;
using protocol;
using Spine.Unity;

public class IndexSceneBaseBattlelItem : BaseItemRender
{

    public UILabel labLockedDown;
    public UILabel labLocked;
    public GameObject btnTip;
    public GameObject locked;

    /// <summary>
    /// Guards initItem so that Awake and updateData can both call init without binding the
    /// listeners twice.
    /// </summary>
    bool isInit = false;

    public IndexSceneBaseBattlelItemVo vo;


    public IndexSceneBaseBattlelItem() : base()
    {

    }

    protected void init()
    {
        if (isInit)
            return;

        isInit = true;

        this.initItem();
    }

    /// <summary>
    /// Subclasses extend this and call it first, so their bindings run after these fields are
    /// filled.
    /// </summary>
    protected virtual void initItem()
    {

        Utils.setUiItemWithSameName(this, new string[] { "labLocked", "labLockedDown" }, "locked");
        Utils.setUiItemWithSameName(this, new string[] { "locked", "btnTip" }, "");

        UIEventListener.Get(btnTip).onClick = onClickTip;
        UIEventListener.Get(gameObject).onClick = onClickItem;
    }

    protected virtual void onClickItem(GameObject go)
    {
        // A mode under the player's level shows a tip and does nothing else.
        if (!this.isBattleOpen())
            return;

        if (vo.battleType == BATTLE_TYPE.ONE_VS_ONE)
        {
            // One-versus-one does not open the prepare screen from here; it sends a season request
            // and raises the rank proxy's isRequest flag.
            new SeasonInfoRqst(Model.userVo.uid).send();
            Proxy.battleRankProxy.isRequest = true;
        }
        else
        {
            this.enterPrepare();
        }
    }

    private void onClickTip(GameObject go)
    {
        Proxy.introduceTipProxy.show((int)vo.battleType);
    }

    private void Awake()
    {
        this.init();
    }

    public override void updateData(System.Object data)
    {
        base.updateData(data);

        // Called here as well as in Awake, because updateData can reach an item whose Awake has
        // not run yet, for example while its object is inactive.
        this.init();

        this.vo = data as IndexSceneBaseBattlelItemVo;
        // Data that is not an IndexSceneBaseBattlelItemVo, including null, hides the item instead
        // of drawing it.
        if (this.vo == null)
        {
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);


        labLocked.text = vo.labLocked;
        labLocked.gameObject.SetActive(vo.showLocked);

        labLockedDown.text = vo.labLockedDown;
        labLockedDown.gameObject.SetActive(vo.showLockedDown);

        locked.SetActive(vo.locked);
        btnTip.SetActive(vo.showTip);
    }


    protected bool isBattleOpen()
    {
        // The table is indexed by the battle type's integer value. A mode whose Lv is 10 is closed
        // at level 9 and open from level 10, since only a strictly lower level blocks.
        OpenBaseVo openBaseVo = BaseData.OpenBaseMap[(int)vo.battleType];
        if (Model.userVo.commonUser.level < openBaseVo.Lv)
        {
            Proxy.textTipProxy.addText(string.Format("{0}级开启", openBaseVo.Lv));
            return false;
        }
        return true;
    }

    protected void enterPrepare()
    {
        // The battle values are written before show, so the prepare screen finds them already set
        // when it opens.
        Model.battleVo.teamType = TEAM_TYPE.NORMAL__;
        Model.battleVo.battleType = this.vo.battleType;
        Proxy.battlePrepareProxy.show();
    }
}
