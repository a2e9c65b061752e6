/*
 * Pops up a team invitation. Awake binds the widgets and three buttons; close and refuse both send
 * a refusal with the stored applicant uid and team id, while agree sends a join request with the
 * team id and client version, then clears the battle UI if a controller exists. Each answer shows
 * a short text tip and hides the popup.
 */
using System;

using UnityEngine;

public class TeamTipView : UIBaseView
{

    public UIGrid btnGrid;

    public GameObject btnClose;
    public GameObject btnAgree;
    public GameObject btnRefuse;


    public UILabel teamName;

    public BaseUserItem teamUserItem;
    void Awake()
    {

        Utils.addUIItemComponent(this, new string[] {"teamUserItem"}, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] { "btnAgree", "btnRefuse" }, "btnGrid");
        Utils.setUiItemWithSameName(this, new string[] {"btnClose","labTitle","teamName",}, string.Empty);

        UIEventListener.Get(btnClose).onClick = onClickClose;
        UIEventListener.Get(btnAgree).onClick = onClickAgree;
        UIEventListener.Get(btnRefuse).onClick = onClickRefuse;
    }

    private void onClickRefuse(GameObject go)
    {
        new TeamRefuseRqst(Proxy.teamTipProxy.applyUid, Proxy.teamTipProxy.teamId).send();

        Proxy.textTipProxy.addText("拒绝请求发送");
        proxy.hide();
    }

    private void onClickAgree(GameObject go)
    {
        new TeamJoinRqst(Proxy.teamTipProxy.teamId,Constant.Version).send();

        Proxy.textTipProxy.addText("同意请求发送");
        proxy.hide();
        // Checked for null since the controller instance may not exist.
        if (BattleUIController.Instance != null)
        {
            BattleUIController.Instance.clearBattleUi();
        }

        
    }

    private void onClickClose(GameObject go)
    {
        new TeamRefuseRqst(Proxy.teamTipProxy.applyUid, Proxy.teamTipProxy.teamId).send();

        Proxy.textTipProxy.addText("拒绝请求发送");
        proxy.hide();
    }

    public override void show()
    {
        // While a battle is running the invite is not shown at all.
        if (Constant.isBattleing())
        {
            return;
        }

        base.show();
        redraw();
    }

    private void redraw()
    {
        teamUserItem.updateData(new BaseUserItemVo(Proxy.teamTipProxy.playerInviteName, Proxy.teamTipProxy.headImage, Proxy.teamTipProxy.headBoxId,Proxy.teamTipProxy.vipLevel));
        // The title names the battle mode from OpenBaseMap using the prepare proxy's battle type,
        // with (开房间) appended for DIY teams; the bracket codes are NGUI color tags.
        if (Proxy.battlePrepareProxy.teamType == protocol.TEAM_TYPE.DIY)
        {
            teamName.text = string.Format("[0076e1]邀请您组队[-][e000e8]{0}[-]", BaseData.OpenBaseMap[(int)Proxy.battlePrepareProxy.battleType].Name + "(开房间)");
        }
        else {
            teamName.text = string.Format("[0076e1]邀请您组队[-][e000e8]{0}[-]", BaseData.OpenBaseMap[(int)Proxy.battlePrepareProxy.battleType].Name);
        }
        
    }

    public override void hide()
    {
        base.hide();
    }




}
