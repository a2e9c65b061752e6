/*
 * Listens for the name-set reply and, if the rename tip is on screen, closes it and shows the main
 * view's project tip.
 */
using UnityEngine;
using protocol;

public class ModifyNameTipProxy : UIProxy<ModifyNameTipView>
{
    protected override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(MSG.NameSet, onGameNameSet);
    }
    public void onGameNameSet(GameEventArgs e)
    {
        if(view.gameObject.activeInHierarchy)
        {
            hide();
            View.main.showProjectTip();
        }
    }
}
