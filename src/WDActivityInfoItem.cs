/*
 * Renders one tab of an activity list and changes the selected tab on click. A click stores the
 * tab's Type as the proxy's selectedId and asks the proxy to redraw its view. Each updateData
 * compares its tab's Type with selectedId to pick the highlight, and shows the red dot from the
 * tab's redPoint flag.
 */
using UnityEngine;
using protocol;

public class WDActivityInfoItemVo
{
	public  CommonExclusiveAwardTab commonQqAwardTab;

	public WDActivityInfoItemVo(CommonExclusiveAwardTab commonQqAwardTab)
	{
		this.commonQqAwardTab = commonQqAwardTab;
	}
}

public class WDActivityInfoItem : BaseItemRender 
{
	public UISprite bg;
	public UISprite icon;
	public UISprite redTip;
	public UILabel Label;
	public 	WDActivityInfoItemVo vo;
	private bool isInit;
	
	protected virtual void init()
	{
        if (isInit)
        {
            return;
        }
        isInit = true;
		Utils.setUiItemWithSameName (this, new string[]{"bg","icon","Label","redTip"});
		UIEventListener.Get (gameObject).onClick = onClick;
    }
	
	void onClick(GameObject go)
	{
        Proxy.weDuanProxy.selectedId = (int)vo.commonQqAwardTab.Type;
        Proxy.weDuanProxy.redrawTheQQActivityView();
	}
	
	public override void updateData (object data)
	{
		base.updateData (data);
		init ();
		vo = data as WDActivityInfoItemVo;
		if (vo == null) {
			gameObject.SetActive (false);
			return;
		}
		gameObject.SetActive (true);
        Label.text = vo.commonQqAwardTab.Name;
        // The selected tab gets one label colour and the btnLight sprite, and every other tab gets
        // a second colour and btnDark.
        Label.color = (int)vo.commonQqAwardTab.Type == Proxy.weDuanProxy.selectedId ? Utils.hexToColor("ab6900") : Utils.hexToColor("0053b1");
        // The format argument is a fixed 0, so every tab gets the same icon sprite.
        icon.spriteName = string.Format("activity_{0}", 0);
        bg.spriteName = (int)vo.commonQqAwardTab.Type == Proxy.weDuanProxy.selectedId ? "btnLight" : "btnDark";
		redTip.gameObject.SetActive(vo.commonQqAwardTab.redPoint);
	}
}
