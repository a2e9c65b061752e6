/*
 * Item renderer for one battle rank reward: binds its labels and markers by child name and fills
 * them from a BattleRankRewardItemVo, hiding itself when given anything else.
 */
using UnityEngine;

public class BattleRankRewardItem : BaseRewardItem
{

	//local
	public UILabel labCondition;
	public UILabel labScore;
	public GameObject score;
	public GameObject reach;
	public GameObject scoreReach;


	public BattleRankRewardItem ()
	{


	}

	protected override void initItem ()
	{
		base.initItem ();
		Utils.setUiItemWithSameName (this, new string[]{"labScore", "scoreReach"}, "score");
		Utils.setUiItemWithSameName (this, new string[]{"labCondition", "reach"}, "condition");
		Utils.setUiItemWithSameName (this, new string[]{ "score"});



	}


	public override void updateData (object data)
	{
		base.updateData (data);
		init ();

		BattleRankRewardItemVo vo = data as BattleRankRewardItemVo;

		if (vo == null) {
			gameObject.SetActive (false);
			return;
		}

		gameObject.SetActive (true);

		labCondition.text = vo.labCondition;
		labCondition.color = vo.conditionColor;
		reach.SetActive (vo.conditionReach);

		icon.spriteName = vo.icon;

		// The score block is only filled when a score child was bound; otherwise only the icon and
		// the condition part are shown.
		if (score != null) {
			labScore.text = vo.labScore;
			labScore.color = vo.scoreColor;
			scoreReach.SetActive (vo.scoreReach);

		}



	}




}
