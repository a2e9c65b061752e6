/*
 * Handles LuckDraw responses. It keeps the added items for DrawResultPanel, applies the common
 * update to the user model, and opens the result panel only when the draw view is active in the
 * hierarchy.
 */
using protocol;
using UnityEngine;
using System.Collections.Generic;

public class DrawProxy : UIProxy<DrawView>
{
    public List<CommonItem> addItemList;
    public bool isShowEffect = false;

    protected override void init()
    {
        base.init();

        MsgManager.Instance.addEventListener(MSG.LuckDraw, new GluffyEvent(onLuckDraw), 0);
    }

    private void onLuckDraw(GameEventArgs e)
    {
        LuckDrawResponse luckDrawResponse = (e.data as Message).response.luckDrawResponse;
        // Stored on the proxy because the result panel reads it later, when its reward grid is
        // revealed.
        addItemList = luckDrawResponse.commonUpdate.addItemList;
        Model.userVo.update(luckDrawResponse.commonUpdate);

        if (view.gameObject.activeInHierarchy)
        {
            view.drawResultPanel.show();
        }

    }

}
