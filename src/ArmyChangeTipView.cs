/*
 * Confirmation popup for transferring family leadership. show checks whether any member has a
 * commander value of 2; if one does, it offers the enter button, which hides this popup and opens
 * the selection popup.
 */
using System;
using UnityEngine;

public class ArmyChangeTipView : UIBaseView
{
	public GameObject btnEnter;

	public GameObject btnClose;

	public UILabel diamondsLabel;

	private bool isInit;

	private void init()
	{
		if (this.isInit)
		{
			return;
		}
		this.isInit = true;
		Utils.setUiItemWithSameName(this, new string[]
		{
			"btnEnter"
		}, "btn");
		Utils.setUiItemWithSameName(this, new string[]
		{
			"btnClose",
			"diamondsLabel"
		}, string.Empty);
		UIEventListener.Get(this.btnEnter).onClick = new UIEventListener.VoidDelegate(this.onClickEnter);
		UIEventListener.Get(this.btnClose).onClick = new UIEventListener.VoidDelegate(this.onClickClose);
	}

	private void onClickEnter(GameObject go)
	{
		this.hide();
		Proxy.armyChangeTipSelectedProxy.show();
	}

	private void onClickClose(GameObject go)
	{
		this.hide();
	}

	private void Awake()
	{
		this.init();
	}

	public override void show()
	{
		// show does not call init itself, so the field bindings made in Awake must already exist
		// when it runs.
		base.gameObject.SetActive(true);
		if (Model.armyVo.menberInfos.FindAll((protocol.CommonArmyUser x) => x.commander == 2).Count <= 0)
		{
			this.diamondsLabel.text = "当前没有可以转让的副族长";
			this.btnEnter.SetActive(false);
		}
		else
		{
			this.diamondsLabel.text = "是否转让家族族长？";
			this.btnEnter.SetActive(true);
		}
	}
}
