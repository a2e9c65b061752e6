/*
 * Renders one weekly activity box and handles claiming it. TreasureItemVo takes the box id and
 * claim flag from server data and NeedActi from WeekAwardBaseMap; the item compares NeedActi with
 * the weekly total in TaskDailyTipProxy to show a ready highlight and to allow a claim, which
 * marks the server entry claimed locally before sending the request.
 */
using protocol;
using UnityEngine;

public class TreasureItemVo {
    public int BoxId;
    public bool rewardState;
    public int NeedActi;
    public TreasureItemVo(int id,bool rewardState)
    {
        BoxId = id;
        this.rewardState = rewardState;
        this.NeedActi = BaseData.WeekAwardBaseMap[BoxId].NeedActi;
    }

}

public class TreasureItem : BaseItemRender {
    public UISprite gettedSprite;
    public UILabel getLabel;
    public GameObject showSprite;

    public TreasureItemVo vo;
    private bool isInit;

    protected virtual void init()
    {
        if (isInit) return;

        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] {"showSprite", "gettedSprite", "getLabel" }, string.Empty);
        UIEventListener.Get(gameObject).onClick = onClick;
    }

    /// <summary>
    /// Too little activity shows error text 251, an already claimed box shows 252; otherwise the
    /// box is claimed.
    /// </summary>
    private void onClick(GameObject go)
    {
        if (Proxy.taskDailyTipProxy.ac < vo.NeedActi)
        {
            Proxy.textTipProxy.addText(BaseData.ErrorBaseMap[251].Text);
            return;
        }
        if (Proxy.taskDailyTipProxy.ac >= vo.NeedActi && Proxy.taskDailyTipProxy.commonTaskWeeklyAc.list.Find(x => x.id == vo.BoxId).rewardState)
        {
            Proxy.textTipProxy.addText(BaseData.ErrorBaseMap[252].Text);
            return;
        }
        Proxy.taskDailyTipProxy.commonTaskWeeklyAc.list.Find(x => x.id == vo.BoxId).rewardState = true;
        new TaskWeeklyAcRewardRqst(vo.BoxId).send();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        vo = data as TreasureItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        getLabel.text = vo.NeedActi.ToString();
        gettedSprite.gameObject.SetActive(vo.rewardState);
        // Example: NeedActi 100 with ac 120 and unclaimed turns the highlight on; ac 80 or a
        // claimed box turns it off.
        if (!vo.rewardState&& Proxy.taskDailyTipProxy.ac >= vo.NeedActi)
        {
            showSprite.gameObject.SetActive(true);
        }
        else
        {
            showSprite.gameObject.SetActive(false);
        }
    }

}
