/*
 * Popup that lists army users in a grid each time it is shown and closes from its close button.
 * redraw refills the same userItems list that init handed to the grid, then asks the grid to
 * refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArmyChangeTipSelectedView : UIBaseView
{
	public GameObject btnClose;

	public DataGroup userGrid;

	private bool isInit;

	public List<ArmyUserItemVo> userItems = new List<ArmyUserItemVo>();

	private void init()
	{
		if (this.isInit)
		{
			return;
		}
		this.isInit = true;
		Utils.setUiItemWithSameName(this, new string[]
		{
			"btnClose",
			"userGrid"
		}, string.Empty);
		this.userGrid.init(this.userItems, typeof(ArmyUserItem));
		UIEventListener.Get(this.btnClose).onClick = new UIEventListener.VoidDelegate(this.onClickClose);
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
		this.init();
		base.gameObject.SetActive(true);
		this.redraw();
	}

	private void redraw()
	{
		this.redrawArmyUserList();
	}

	private void redrawArmyUserList()
	{
		this.userItems.Clear();
		for (int i = 0; i < Model.armyVo.armyUsers.Count; i++)
		{
			// Only indices 0 to 3 are copied; a fifth user logs an error and returns before
			// flushData is called.
			if (i > 3)
			{
				UnityEngine.Debug.LogError("军队列表的数组越界");
				return;
			}
			this.userItems.Add(new ArmyUserItemVo(Model.armyVo.armyUsers[i]));
		}
		this.userGrid.flushData();
	}
}
