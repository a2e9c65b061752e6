/*
 * Popup of four choices. Each button sends ArmyRequestRqst with its own number from 1 to 4, then
 * hides the view after a 0.1 second delay. The close button hides it without sending anything.
 * show runs init in case Awake has not yet bound the buttons.
 */
using System.Collections;
using UnityEngine;

public class ArmyGoodTipView : UIBaseView
{
	public GameObject btnClose;

	public GameObject GoodItem1;

	public GameObject GoodItem2;

	public GameObject GoodItem3;

	public GameObject GoodItem4;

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
			Utils.setUiItemWithSameName(this, new string[4]
			{
				"GoodItem1",
				"GoodItem2",
				"GoodItem3",
				"GoodItem4"
			}, "btn");
			UIEventListener.Get(btnClose).onClick = onClickClose;
			UIEventListener.Get(GoodItem1).onClick = onClickLucky1;
			UIEventListener.Get(GoodItem2).onClick = onClickLucky2;
			UIEventListener.Get(GoodItem3).onClick = onClickLucky3;
			UIEventListener.Get(GoodItem4).onClick = onClickLucky4;
		}
	}

	private void onClickLucky1(GameObject go)
	{
		// The request goes out before the delay, so the popup closes whether or not a reply has
		// arrived.
		new ArmyRequestRqst(1).send();
		StartCoroutine(onSumbitSearch1111());
	}

	private void onClickLucky2(GameObject go)
	{
		new ArmyRequestRqst(2).send();
		// This starts the same coroutine by its method name, with the same wait-then-hide effect
		// as the other three handlers.
		StartCoroutine("onSumbitSearch1111");
	}

	private void onClickLucky3(GameObject go)
	{
		new ArmyRequestRqst(3).send();
		StartCoroutine(onSumbitSearch1111());
	}

	private void onClickLucky4(GameObject go)
	{
		new ArmyRequestRqst(4).send();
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
