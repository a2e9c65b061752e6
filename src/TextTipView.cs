/*
 * Hosts the text tip list. hide removes every item and resets the proxy's counter, keeping the
 * count in line with the empty list.
 */
using UnityEngine;

public class TextTipView : UIBaseView
{
	public DataDynamic textInfos;

	void Awake()
	{
		Utils.setUiItemWithSameName(this, new string[] {"textInfos"}, string.Empty);

		textInfos.init(typeof(TextTipItem));
	}

	public override void show()
	{
		base.show();
		redraw();
	}

	public override void hide()
	{
		base.hide();
		textInfos.clearAll();
		Proxy.textTipProxy.clearText();
	}

	public void addText(string text)
	{
		textInfos.addData(new TextTipItemVo(text));
	}

	public void redraw()
	{

	}
}
