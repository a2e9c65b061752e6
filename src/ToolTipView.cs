/*
 * Asks whether to buy the tools listed in ToolTipProxy.useEmptyToolList: agree opens the hero
 * panel on the prop tab, and every button hides the view, which clears the list.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class ToolTipView : UIBaseView
{
	public UILabel labTip;
	public GameObject btnAgree;
	public GameObject btnClose;
	public GameObject btnRefuse;


	void Awake()
	{
		Utils.setUiItemWithSameName(this, new string[] {"btnAgree", "btnRefuse"}, "btnGrid");
		Utils.setUiItemWithSameName(this, new string[] {"labTip","btnClose"}, string.Empty);

		UIEventListener.Get(btnAgree).onClick = onClickAgree;
		UIEventListener.Get(btnRefuse).onClick = onClickRefuse;
		UIEventListener.Get(btnClose).onClick = onClickClose;
	}

	void onClickAgree(GameObject go)
	{
		Proxy.heroProxy.show(HeroStateEnum.hero, HeroTabEnum.prop);
		hide();
	}

	void onClickRefuse(GameObject go)
	{
		hide();
	}

	void onClickClose(GameObject go)
	{
		hide();
	}

	public override void show()
	{
		base.show();
		redraw();
	}

	public override void hide()
	{
		base.hide();
		// Clearing on hide keeps old tools from reappearing in the next prompt.
		Proxy.toolTipProxy.clear();
	}

	public void redraw()
	{
		redrawTip();
	}

	void redrawTip()
	{
		string str = string.Empty;

		List<int> idList = Proxy.toolTipProxy.useEmptyToolList;

		// Names are joined with 、 between them, so two tools give A、B and one gives just its name.
		for (int i = 0; i < idList.Count; i++)
		{
			int id = idList[i];
			str += Proxy.userProxy.getItemName(ITEM_TYPE.TOOL, id);
			if (i < idList.Count - 1)
			{
				str += "、";
			}
		}

		labTip.text = string.Format("{0}已用完，要前去购买吗？", str);
	}
}
