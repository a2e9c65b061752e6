/*
 * Counts live text tips: the view is shown when a tip arrives at count 0 and hidden when the count
 * falls back to 0.
 */
using UnityEngine;

public class TextTipProxy : UIProxy<TextTipView>
{

	public int currentTextCount;

	public TextTipProxy()
	{

	}

	public void addText(string text)
	{
		hide();

		if (currentTextCount == 0)
		{
			show();
		}

		currentTextCount ++;

		view.addText(text);
	}

	public void removeText()
	{
		currentTextCount --;

		if (currentTextCount == 0)
		{
			hide();
		}
	}

	public void clearText()
	{
		currentTextCount = 0;
	}
}
