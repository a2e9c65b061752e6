/*
 * Loading column for one team. The value object wraps each BattleUserVo as a BattleLoadingItemVo.
 * The item binds its grid once and flushes that list into BattleLoadingItem rows on each
 * updateData.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleLoadingTeamItemVo
{
    public List<BattleLoadingItemVo> userList = new List<BattleLoadingItemVo>();
    public BattleLoadingTeamItemVo(List<BattleUserVo> battleUserVos) {
        userList.Clear();
        for (int i = 0; i < battleUserVos.Count; i++)
        {
            userList.Add(new BattleLoadingItemVo(battleUserVos[i]));
        }
    }
}

public class BattleLoadingTeamItem : BaseItemRender
{
    public DataGroup userGrid;
    private bool isInit;
    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "userGrid" }, string.Empty);
        // The grid starts with no data; rows arrive later through flushData with the team list.
        userGrid.init(null, typeof (BattleLoadingItem));
    }

    void Awake()
    {
        init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        BattleLoadingTeamItemVo battleLoadingTeamItemVo = data as BattleLoadingTeamItemVo;
        if (battleLoadingTeamItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        // Each row's updateData resets its progress to 0, so a new flush restarts every bar.
        userGrid.flushData(battleLoadingTeamItemVo.userList);
    }
}
