/*
 * Shows one row of the activity tab list. ActivityInfoItemVo copies the fields of a
 * protocol.CommonLimitAction, and ActivityInfoItem draws that copy, highlighting the row whose
 * actId equals luckyActivityProxy.selectedId. Clicking a row stores its actId as the selection and
 * requests that activity's condition list. The proxy's reply handler then reads selectedId to fill
 * the description and redraw the window.
 */
using UnityEngine;

public class ActivityInfoItemVo
{
	public int actId;
	public int sort;
	public int conditionId;
	public int tag;
	public long starUnix;
	public long endUnix;
	public string name;
	public string desc;
	public bool redPoint;
	
	public ActivityInfoItemVo(protocol.CommonLimitAction commonLimitAction)
	{
		actId=commonLimitAction.actId;
		starUnix=commonLimitAction.startUnix;
		endUnix=commonLimitAction.endUnix;
		sort=commonLimitAction.sort;
		conditionId=commonLimitAction.conditionId;
		name=commonLimitAction.name;
		desc=commonLimitAction.desc;
		tag=commonLimitAction.tag;
		redPoint=commonLimitAction.redPoint;
	}
}

public class ActivityInfoItem : BaseItemRender
{
	public UISprite bg;
	public UISprite icon;
	public UISprite redTip;
	public UILabel Label;
	public ActivityInfoItemVo vo;
	
	private bool isInit=false;
	/// <summary>
	/// Runs once: it binds the child widgets by name and hooks the click. updateData calls it first
	/// so the fields exist before they are used.
	/// </summary>
	protected virtual void init()
	{
		if(isInit){return;}
		isInit=true;
		Utils.setUiItemWithSameName(this, new string[]
			{
				"bg",
				"icon",
				"Label",
				"redTip"
			}, string.Empty);
		UIEventListener.Get(gameObject).onClick=onClick;
	}

	private void onClick(GameObject go)
	{
		// The selection is set before sending because the condition list reply looks up the
		// description by selectedId.
		Proxy.luckyActivityProxy.selectedId=vo.actId;
		new ActionConditionListRqst(vo.actId).send();
	}
	
	public override void updateData (object data)
	{
		base.updateData (data);
		init();
		vo=data as ActivityInfoItemVo;
		// A null or non-ActivityInfoItemVo value hides the row instead of drawing it.
		if(vo==null)
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);
		Label.text=vo.name;
		Label.color=vo.actId == Proxy.luckyActivityProxy.selectedId ? Utils.hexToColor("ab6900"):Utils.hexToColor("0053b1");
		icon.spriteName=string.Format("activity_{0}",vo.tag);
		bg.spriteName=vo.actId == Proxy.luckyActivityProxy.selectedId ? "btnLight":"btnDark";
		redTip.gameObject.SetActive(vo.redPoint);
		// Only the selected row writes the start and end month and day into the shared time label,
		// so the label tracks the selected activity.
		if(vo.actId == Proxy.luckyActivityProxy.selectedId)
		{
			System.DateTime start=Proxy.timeProxy.getDateTime(vo.starUnix);
			System.DateTime end=Proxy.timeProxy.getDateTime(vo.endUnix);
			Proxy.luckyActivityProxy.view.timeLabel.text=string.Format("{0}月{1}日至{2}月{3}日",
				start.Month,
				start.Day,
				end.Month,
				end.Day);
				}
}
}
