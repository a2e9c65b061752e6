/*
 * Contribution panel. redraw rebuilds the good list and the reward box list from Model.armyVo,
 * then updates the weekly progress bar and the rank labels. init hands both lists to their
 * DataGroups once. Later redraws clear and refill those same list objects, then call flushData on
 * each group.
 */
using System.Collections.Generic;
using System.Linq;
using protocol;
using UnityEngine;

public class ArmyGoodPanel : MonoBehaviour
{
	public UISprite progressBar;

	public UISprite smallProgress;

	public DataGroup tabBoxGroup;

	public DataGroup tabItemGroup;

	public UILabel weeklabel;

	public UILabel weekRanklabel;

	public UILabel itemLabel;

	public UILabel theNumLabel;

	private bool isInit;

	public List<ArmyGoodItemVo> armyGoodItemList = new List<ArmyGoodItemVo>();

	public List<ArmyBoxItemVo> armyBoxItemList = new List<ArmyBoxItemVo>();

	public void init()
	{
		if (!isInit)
		{
			isInit = true;
			Utils.setUiItemWithSameName(this, new string[4]
			{
				"tabBoxGroup",
				"tabItemGroup",
				"weeklabel",
				"weekRanklabel"
			}, string.Empty);
			Utils.setUiItemWithSameName(this, new string[2]
			{
				"progressBar",
				"theNumLabel"
			}, "progress");
			Utils.setUiItemWithSameName(this, new string[2]
			{
				"smallProgress",
				"itemLabel"
			}, "progress");
			// The groups are given these list objects here, which is why the redraw methods refill
			// them in place instead of replacing them.
			tabBoxGroup.init(armyBoxItemList, typeof(ArmyBoxItem));
			tabItemGroup.init(armyGoodItemList, typeof(ArmyGoodItem));
		}
	}

	private void Awake()
	{
		init();
	}

	public void show()
	{
		base.gameObject.SetActive(true);
		redraw();
	}

	public void redraw()
	{
		redrawGoodItemList();
		redrawBoxItemList();
		redrawProgressBar();
		redrawArmyRank();
	}

	private void redrawArmyRank()
	{
		weeklabel.text = $"家族总贡献点：{Model.armyVo.armyWeekDevoteValue}";
		// Zero weekly army devotion shows the no-rank text instead of a rank number.
		if (Model.armyVo.armyWeekDevoteValue == 0)
		{
			weekRanklabel.text = "家族贡献排名：无排名";
		}
		else
		{
			weekRanklabel.text = $"家族贡献排名：{Model.armyVo.armyRank}";
		}
	}

	private void redrawProgressBar()
	{
		// Progress is weekDeviteValue divided by the NeedDevote of the last entry of
		// DevoteAwardBaseMap as enumerated; for example, 300 of 1200 gives 0.25.
		float progress = (float)Model.armyVo.weekDeviteValue / (float)BaseData.DevoteAwardBaseMap.Last().Value.NeedDevote;
		progressBar.fillAmount = progress;
		theNumLabel.text = Model.armyVo.weekDeviteValue.ToString();
		// The label's x position follows the bar from -500 to 500, so 0.25 gives -250. Past 1 it
		// stays at 500.
		if (progress > 1f)
		{
			theNumLabel.gameObject.transform.localPosition = new Vector3(500f, 0f, 0f);
		}
		else
		{
			theNumLabel.gameObject.transform.localPosition = new Vector3(-500f + 1000f * progress, 0f, 0f);
		}
	}

	private void redrawBoxItemList()
	{
		armyBoxItemList.Clear();
		// Boxes follow the order of rewardStateList, one per entry.
		for (int i = 0; i < Model.armyVo.rewardStateList.Count; i++)
		{
			armyBoxItemList.Add(new ArmyBoxItemVo(Model.armyVo.rewardStateList[i]));
		}
		tabBoxGroup.flushData();
	}

	private void redrawGoodItemList()
	{
		armyGoodItemList.Clear();
		// This always builds six entries for ids 1 to 6 in id order, and ids missing from
		// devoteNumList get count 0. For example, only {id 2, num 3} yields counts 0,3,0,0,0,0.
		for (int i = 0; i < 6; i++)
		{
			CommonDevoteNum commonDevoteNum = new CommonDevoteNum();
			if (Model.armyVo.devoteNumList.Find((CommonDevoteNum x) => x.id == i + 1) != null)
			{
				commonDevoteNum.id = Model.armyVo.devoteNumList.Find((CommonDevoteNum x) => x.id == i + 1).id;
				commonDevoteNum.num = Model.armyVo.devoteNumList.Find((CommonDevoteNum x) => x.id == i + 1).num;
				armyGoodItemList.Add(new ArmyGoodItemVo(commonDevoteNum));
			}
			else
			{
				commonDevoteNum.id = i + 1;
				commonDevoteNum.num = 0;
				armyGoodItemList.Add(new ArmyGoodItemVo(commonDevoteNum));
			}
		}
		tabItemGroup.flushData();
	}

	public void hide()
	{
		base.gameObject.SetActive(false);
	}
}
