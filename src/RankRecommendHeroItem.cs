/*
 * Holds a selection flag per hero entry and a click hook for subclasses; the constructor ignores
 * skinId.
 */
using UnityEngine;

public class RankRecommendHeroItemVo {
	public bool selected = false;
		
	public RankRecommendHeroItemVo (int skinId) 
	{
	}

	
}

public class RankRecommendHeroItem {

	public GameObject selected;

	private RankRecommendHeroItemVo rankRecommendHeroItemVo;

	protected virtual void onClickItem (GameObject go) {
	}
}
