/*
 * Popup that displays the introduction chosen in introduceTipProxy. show redraws the title from
 * getName and the body from getTips, joining the lines with newlines and then resetting the scroll
 * view to its start.
 */
using System;
using System.Text;
using UnityEngine;

public class IntroduceTipView : UIBaseView
{
	public UILabel labTip;
	public UILabel labTitle;
	public GameObject btnClose;
	public UIScrollView tipItems;

	private void Awake()
	{
		Utils.setUiItemWithSameName(this,new string[]{"btnClose","tipItems"},string.Empty);
		// The title label sits under a child named title, and the body label sits under tipItems.
		Utils.setUiItemWithSameName(this,new string[]{"labTitle"},"title");
		Utils.setUiItemWithSameName(this,new string[]{"labTip"},"tipItems");
		UIEventListener.Get(btnClose).onClick+=onClickClose;
	}

	private void onClickClose(GameObject go)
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
	}

	public void redraw()
	{
		redrawTitle();
		redrawTip();
	}
	private void redrawTitle()
	{
		labTitle.text=Proxy.introduceTipProxy.getName();
	}

	private void redrawTip()
	{
		string[] tips=Proxy.introduceTipProxy.getTips();
		if(tips==null)
		{
			labTip.text=string.Empty;
			return;
		}
		StringBuilder sb=new StringBuilder();
		for (int i = 0; i < tips.Length; i++)
		{
			string item=tips[i];
			// Only the first line is formatted, with the opening level. Lines containing {1} are
			// left as written, since a single argument cannot fill that placeholder.
			if(i==0)
			{
				int index=Proxy.introduceTipProxy.index;
				OpenBaseVo open=BaseData.OpenBaseMap.ContainsKey(index) ? BaseData.OpenBaseMap[index] : null;
				if(open!=null)
				{
					if(!item.Contains("{1}"))
					{
						item=string.Format(item,open.Lv);
					}
				}
			}
			sb.Append(item).Append("\n");
		}
		labTip.text=sb.ToString();
		tipItems.ResetPosition();
	}
}
