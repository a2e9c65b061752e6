/*
 * Builds the display values for one rank reward: icon and count from the item, plus score and
 * condition progress strings, each with a reached flag and colour.
 */
using protocol;
using UnityEngine;

public class BattleRankRewardItemVo : BaseRewardItemVo
{

	public string labCondition;
	public string labScore;

	public bool conditionReach;
	public bool scoreReach;


	public Color scoreColor;
	public Color conditionColor;

	public BattleRankRewardItemVo (CommonItem commonItem, int curScore, int maxScore,int curCondition,int maxCondition)
	{

		// A null item gets the fixed icon name unknow and an empty count.
		if (commonItem == null) {
			icon = "unknow";
			labCount = string.Empty;
		} else {
			init (commonItem);
		}

		labScore = string.Format ("{0}/{1}", curScore, maxScore);
		// Example: 80 of 100 gives 80/100, not reached, so the second colour is used; equal values
		// count as reached.
		scoreReach = curScore >= maxScore;
		scoreColor = scoreReach ? Utils.hexToColor ("01912c") : Utils.hexToColor ("0067aa");

		labCondition = string.Format ("{0}/{1}", curCondition,maxCondition);
		conditionReach = curCondition >= maxCondition;
		conditionColor =conditionReach ? Utils.hexToColor ("01912c") : Utils.hexToColor ("0067aa");
	}
}
