/*
 * Collects tools that ran out during battle so ToolTipView can offer to buy more; tryShow opens
 * the view only when the list is non-empty and clear empties it.
 */
using UnityEngine;
using protocol;
using System.Collections.Generic;

public class ToolTipProxy : UIProxy<ToolTipView> 
{

	public List<int> useEmptyToolList = new List<int>();

	public ToolTipProxy(){
	}

	protected override void init()
	{
		base.init();

		MsgManager.Instance.addEventListener(MSG.BattleConsumTool , onBattleConsumTool);
	}

	void onBattleConsumTool(GameEventArgs e)
	{
		BattleConsumToolResponse response = (e.data as Message).response.battleConsumToolResponse;

		List<int> testlist =new List<int>(Model.userVo.commonToolGridList);

		Model.userVo.commonToolGridList = response.grids;

		Model.userVo.update(response.commonUpdate);

		// Compares the first four slots before and after the update: e.g. a slot that held tool 12
		// now holds 0 and none are owned, so 12 is recorded.
		for (int i = 0; i < 4; i++)
		{
			var toolid = testlist[i];
			var newid = Model.userVo.commonToolGridList[i];
			if (toolid != 0 && newid == 0 && Model.userVo.getItemValue(ITEM_TYPE.TOOL, toolid)<=0)
			{
				useEmptyToolList.Add(toolid);
			}
		}
	}

	public void tryShow()
	{
		if (useEmptyToolList.Count <= 0) return;

		show();
	}

	public void clear()
	{
		useEmptyToolList.Clear();
	}
}
