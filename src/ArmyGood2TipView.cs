/*
 * Popup that ArmyChatGoodItem opens when the user lacks the needed item. The close button hides it
 * at once, and the confirm button hides it after a 0.1 second coroutine delay. show runs init in
 * case Awake has not yet bound the buttons.
 */
using System.Collections;
using UnityEngine;

public class ArmyGood2TipView : UIBaseView
{
	public GameObject btnClose;

	public GameObject btnEnter;

	private bool isInit;

	private void init()
	{
		if (!isInit)
		{
			isInit = true;
			Utils.setUiItemWithSameName(this, new string[1]
			{
				"btnClose"
			}, string.Empty);
			Utils.setUiItemWithSameName(this, new string[1]
			{
				"btnEnter"
			}, "btn");
			UIEventListener.Get(btnClose).onClick = onClickClose;
			UIEventListener.Get(btnEnter).onClick = onClickLucky;
		}
	}

	private void onClickLucky(GameObject go)
	{
		StartCoroutine(onSumbitSearch1111());
	}

	private IEnumerator onSumbitSearch1111()
	{
		// WaitForSeconds counts scaled time, so a time scale of 0 keeps the popup open.
		yield return new WaitForSeconds(0.1f);
		hide();
	}

	private void onClickClose(GameObject go)
	{
		hide();
	}

	private void Awake()
	{
		init();
	}

	public override void show()
	{
		init();
		base.gameObject.SetActive(true);
		redraw();
	}

	private void redraw()
	{
	}
}
