/*
 * Loading row for one battle player. The value object records the player's uid, whether it is a
 * robot, and whether it is the local player. Real players take progress from server BattleLoading
 * messages that match their uid. Robots instead follow local LoadingPercent events, plus a random
 * step. Both paths write currentPercent and redraw the slider and label.
 */
using UnityEngine;
using System;
using protocol;

public class BattleLoadingItemVo : BaseUserShowItemVo
{
    public bool here;
    public bool isRobot;
    public string uid;
    public BattleLoadingItemVo(BattleUserVo battleUserVo):base(battleUserVo.battleData)
    {
        this.uid = battleUserVo.uid;
        this.isRobot = battleUserVo.isRobot;
        // here is true only for the row of the local user.
        here = battleUserVo.uid.Equals(Model.userVo.uid);
    }
}

public class BattleLoadingItem: BaseUserShowItem
{
    public UISlider loadingSlider;
    public UILabel labLoading;
    public GameObject here;
    private BattleLoadingItemVo battleLoadingItemVo;
    public int currentPercent;

    protected override void initItem()
    {
        base.initItem();   
        Utils.setUiItemWithSameName(this, new string[] { "here" }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] { "labLoading", "loadingSlider" }, "loading");
    }
    
    void OnEnable()
    {
        MsgManager.Instance.addEventListener(MSG.BattleLoading, new VelvitroEvent(onBattleLoading));
        Model.eventManager.addEventListener(BaseEvent.LoadingPercent, new VelvitroEvent(onLoadingPercent));
    }

    void OnDisable()
    {
        MsgManager.Instance.removeEventListener(MSG.BattleLoading, new VelvitroEvent(onBattleLoading));
        Model.eventManager.removeEventListener(BaseEvent.LoadingPercent, new VelvitroEvent(onLoadingPercent));
    }

    public void onBattleLoading(GameEventArgs e)
    {
        // Robot rows ignore server progress and move only with local loading events.
        if (battleLoadingItemVo.isRobot)
        {
            return;
        }
        BattleLoadingResponse battleLoadingResponse = (e.data as Message).response.battleLoadingResponse;
        // Each row gets every player's messages and keeps only those with its own uid.
        if (battleLoadingItemVo.uid.Equals(battleLoadingResponse.uid))
        {
            currentPercent = battleLoadingResponse.percent;
            redrawLoading();
        }
    }

    public void onLoadingPercent(GameEventArgs e)
    {
        if (!battleLoadingItemVo.isRobot)
        {
            return;
        }
        // Example: an event of 40 with current 30 gives 40. Random.Range(0,20) with ints adds 0 to
        // 19, so the value might become 52, and Min caps it at 100. A robot's value never goes
        // down.
        currentPercent = Math.Max((int)e.data, currentPercent);
        currentPercent += UnityEngine.Random.Range(0,20);
        currentPercent = Math.Min(100, currentPercent);
        redrawLoading();
    }
    
    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        battleLoadingItemVo = data as BattleLoadingItemVo;
        if (battleLoadingItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        here.SetActive(battleLoadingItemVo.here);
        // The bar is reset to 0 whenever new data is bound.
        currentPercent = 0;
        redrawLoading();
    }

    private void redrawLoading()
    {
        // Dividing by 100f gives a float from 0 to 1 for the slider.
        loadingSlider.value = currentPercent/100f;
        labLoading.text = string.Format("{0}%",currentPercent);
    }
}
