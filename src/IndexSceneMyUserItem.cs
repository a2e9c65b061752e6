/*
 * Shows the player's own info card on the index scene. The data object extends MyUserItemVo, turns
 * on the VIP display, and computes whether the first-charge state applies from the index scene
 * proxy. While enabled, the item listens for name, month-card reward, experience, month-card and
 * head-change events. Each event rebuilds a fresh data object and runs updateData, so the card
 * tracks current proxy state. Hovering shows a description tip, clicking opens the player's own
 * user view, and the VIP icon requests VIP info.
 */
using UnityEngine;
using protocol;

/// <summary>
/// IndexSceneMyUserView的数据ItemVo。
/// </summary>
public class IndexSceneMyUserItemVo : MyUserItemVo
{
    public bool showFirstCharge;
    public bool hasMonthcard;
    public bool isGeted;
    public string labMonthcard;

    public IndexSceneMyUserItemVo()
    {
        // IndexScene个性
        CommonFirstRecharge commonFirstRecharge = Proxy.indexSceneProxy.commonFirstRecharge;
        showVip = true;
        // True when there has been no first recharge, or when giftIndex is 0. For example,
        // isFirstRecharge true with giftIndex 2 gives false, and updateData then shows
        // btnRecharge.
        showFirstCharge = !commonFirstRecharge.isFirstRecharge || commonFirstRecharge.giftIndex == 0;

        labMonthcard = hasMonthcard && !isGeted ? "可领取" : string.Empty;
    }
}

/// <summary>
/// IndexSceneMyUserView的Item。
/// </summary>
public class IndexSceneMyUserItem : MyUserItem
{
    public GameObject btnRecharge;
    public UILabel labMonthcard;

    protected override void initItem()
    {
        base.initItem();

        Utils.setUiItemWithSameName(this, new string[] {
            "btnRecharge"
        });

        UIEventListener.Get(btnRecharge).onClick = onClickRecharge;

        UIEventListener.Get(gameObject).onClick = onClickItem;
        UIEventListener.Get(gameObject).onHover = onHoverItem;
        // vip is set up by base.initItem, which runs first, so the listener can be attached here.
        UIEventListener.Get(vip).onClick = onClickVip;
    }

    /// <summary>
    /// Listeners are added on enable and the same set is removed in OnDisable, so a hidden card
    /// gets no refreshes.
    /// </summary>
    private void OnEnable()
    {
        MsgManager.Instance.addEventListener(MSG.NameSet, onUpdate);
        MsgManager.Instance.addEventListener(MSG.MonthCardTakeReward, onUpdate);

        Model.eventManager.addEventListener(ITEM_TYPE.EXP.ToString(), onUpdate);
        Model.eventManager.addEventListener(BaseEvent.MonthCard, onUpdate);
        Model.eventManager.addEventListener(BaseEvent.HeadChange, onUpdate);
    }

    private void OnDisable()
    {
        MsgManager.Instance.removeEventListener(MSG.NameSet, onUpdate);
        MsgManager.Instance.removeEventListener(MSG.MonthCardTakeReward, onUpdate);

        Model.eventManager.removeEventListener(ITEM_TYPE.EXP.ToString(), onUpdate);
        Model.eventManager.removeEventListener(BaseEvent.MonthCard, onUpdate);
        Model.eventManager.removeEventListener(BaseEvent.HeadChange, onUpdate);
    }

    private void onClickFirstRecharge(GameObject go)
    {
    }

    private void onClickRecharge(GameObject go)
    {
    }

    private void onClickWD(GameObject go)
    {
        new BaseRqst(MSG.ClientJsonGetWeAward).send();
    }

    private void onHoverItem(GameObject go, bool isHover)
    {
        if (isHover)
        {
            // Uses tip id 0, placed at this item with an offset of 140 right and 46 down.
            Proxy.descTipProxy.show(0, transform.position, new Vector3(140, -46, 0));
        }
        else
        {
            Proxy.descTipProxy.hide();
        }
    }

    private void onClickVip(GameObject go)
    {
        new BaseRqst(MSG.VipInfo).send();
    }

    private void onClickMonthcard(GameObject go)
    {
        new BaseRqst(MSG.MonthCardInfo).send();
    }

    private void onClickItem(GameObject go)
    {
        // Hides the hover tip before opening the user view, since no hover-exit may arrive once
        // the view covers the item.
        Proxy.descTipProxy.hide();
        Proxy.userProxy.show(Model.userVo.uid);
    }

    private void onUpdate(GameEventArgs e)
    {
        // Builds a new data object instead of reusing the old one, because the object reads proxy
        // state only in its constructor.
        updateData(new IndexSceneMyUserItemVo());
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();

        IndexSceneMyUserItemVo indexSceneMyUserItemVo = data as IndexSceneMyUserItemVo;
        if (indexSceneMyUserItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        // The recharge button is the opposite of showFirstCharge.
        btnRecharge.SetActive(!indexSceneMyUserItemVo.showFirstCharge);
    }
}
