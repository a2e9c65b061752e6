/*
 * Extends slot data and view for room mode. The data adds a robot flag, a group id and a position.
 * The item adds a close button, shown only for robots, that asks to remove the robot at that group
 * and position. It also adds an exchange button, shown only on empty slots, that asks to move the
 * player there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattlePrepareUserRoomItemVo : BattlePrepareUserItemVo
{
    public bool isRobot;
    public int tid;
    public int pos;
    /// <summary>
    /// notsure is set to false, so a member slot counts as filled.
    /// </summary>
    public BattlePrepareUserRoomItemVo(protocol.TeamUser teamUser)
        : base(teamUser)
    {
        this.isRobot = teamUser.user.isRobot;
        this.tid = teamUser.user.tId;
        this.pos = teamUser.user.pos;
        this.notsure = false;
    }

    /// <summary>
    /// Local user's slot; tid and pos keep their default of 0 here.
    /// </summary>
    public BattlePrepareUserRoomItemVo(string uid, protocol.CommonUser commonUser, List<int> toolGridList, List<protocol.BattleDecorSkin> decorSkinList, bool leader)
        : base(uid, commonUser,toolGridList, decorSkinList, leader)
    {
    }

    /// <summary>
    /// Empty-slot placeholder. The base default constructor has already filled skin id 1 and a
    /// blank name.
    /// </summary>
    public BattlePrepareUserRoomItemVo(int tId, int pos)
    {
        isRobot = false;
        this.tid = tId;
        this.pos = pos;
        this.notsure = true;

    }
}
public class BattlePrepareUserRoomItem : BattlePrepareUserItem
{
    public GameObject btnClose;
    public GameObject btnExchange;
    /// <summary>
    /// Hides the base item's field of the same name. Both are assigned from the same data object in
    /// their updateData methods.
    /// </summary>
    private BattlePrepareUserRoomItemVo battlePrepareUserItemVo;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[]
        {
            "btnExchange",
            "btnClose"
        }, "btn");
        UIEventListener.Get(this.btnExchange).onClick = new UIEventListener.VoidDelegate(this.onClickStart);
        UIEventListener.Get(this.btnClose).onClick = new UIEventListener.VoidDelegate(this.onClickClose);
    }
    #region 踢出安装机器人

    private void onClickClose(GameObject go)
    {
        new TeamRobotRemoveRqst(this.battlePrepareUserItemVo.tid, battlePrepareUserItemVo.pos).send();
    }
    #endregion
    /// <summary>
    /// 进入房间
    /// </summary>
    /// <param name="go"></param>
    private void onClickStart(GameObject go)
    {
        // Ignored once matching has begun.
        if (Proxy.battlePrepareProxy.isBeginMatch)
        {
            return;
        }
        if (!Proxy.battlePrepareProxy.isCreatTeam)
        {
            // With no team yet, a create request is sent, and the position change follows right
            // away without waiting for the reply.
            new TeamCreateRqst(Model.battleVo.battleType, Model.battleVo.teamType, Constant.Version).send();
        }
        new TeamPosChangeRqst(this.battlePrepareUserItemVo.tid, battlePrepareUserItemVo.pos).send();
    }

    IEnumerator waitForCreateTeam()
    {
        yield return new WaitForSeconds(0.1f);
        new TeamPosChangeRqst(this.battlePrepareUserItemVo.tid, battlePrepareUserItemVo.pos).send();
    }

    public override void updateData(object data)
    {
        // base.updateData first shows or hides the item and sets the shared widgets. This override
        // adds only the two buttons.
        base.updateData(data);
        this.init();
        this.battlePrepareUserItemVo = (data as BattlePrepareUserRoomItemVo);
        if (this.battlePrepareUserItemVo == null)
        {
            base.gameObject.SetActive(false);
            return;
        }
        base.gameObject.SetActive(true);
        this.btnClose.SetActive(this.battlePrepareUserItemVo.isRobot);
        this.btnExchange.SetActive(this.battlePrepareUserItemVo.notsure);
    }
}
