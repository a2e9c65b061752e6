/*
 * Shows one floating text tip: updateData sets the label and starts a 2.6 second coroutine that
 * then tells TextTipProxy to drop one tip from its count.
 */
using UnityEngine;
using System.Collections;

public class TextTipItemVo
{
	public string labText;

	public TextTipItemVo(string labText)
	{
		this.labText = labText;
	}
}

public class TextTipItem : BaseItemRender
{

	public UILabel labText;

	private bool isInit;

	private void init()
	{
		if (isInit) return;
		isInit = true;
		Utils.setUiItemWithSameName(this, new string[] {"labText"}, string.Empty);
	}

	void Awake()
	{
		init();

	}

	public override void updateData(object data)
	{
		base.updateData(data);
		init();

		TextTipItemVo vo = data as TextTipItemVo;

		if (vo == null)
		{
			gameObject.SetActive(false);
			return;
		}

		gameObject.SetActive(true);

		labText.text = vo.labText;
		StartCoroutine(delayClose());
	}

	/// <summary>
	/// Each updateData call starts its own timer, so each shown tip removes one count.
	/// </summary>
	IEnumerator delayClose()
	{
		yield return new WaitForSeconds(2.6f);
		Proxy.textTipProxy.removeText();
	}
}
