/*
 * Red tip that recomputes needShow from Model.redTipVo for its own noticeKey whenever a Login or
 * Notice message arrives.
 */
using UnityEngine;
using protocol;

public class CommonRedTip : BaseRedTip
{

    public override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(MSG.Login, onUpdate);
        MsgManager.Instance.addEventListener(MSG.Notice, onUpdate);
    }

    private void onUpdate(GameEventArgs e)
    {
        needShow = Model.redTipVo.isNotice(noticeKey);
    }
}
