/*
 * Shows a hero grid with a close button. init binds heroGrid to heroList with
 * RankRecommendHeroItem rows and makes the close button hide the panel. redrawHeroGrid clears
 * heroList before flushing, so after any redraw the grid shows no entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankRecommendHeroPanel : MonoBehaviour {

//----------------------------user define----------------------------
	public GameObject btnClose;

	public DataGroup heroGrid;
	public List<RankRecommendHeroItemVo> heroList = new List<RankRecommendHeroItemVo>();

	private bool isInit = false;

	void init () {
		if (this.isInit) {
			return;
		}
		this.isInit = true;

		Utils.setUiItemWithSameName (this, new string[] {"heroGrid"}, "heroItems");

		Utils.setUiItemWithSameName (this, new string[] {"btnClose"}, string.Empty);

		// Must run after the name lookup above, which precedes every use of heroGrid.
		this.heroGrid.init (this.heroList, typeof(RankRecommendHeroItem));
		
		UIEventListener.Get (this.btnClose).onClick = this.onClickClose;
	}

	void onClickClose (GameObject go) {
		this.hide ();
	}
	
	void Awake () {
		this.init();
	}

	public void show () {
		this.init ();
		this.gameObject.SetActive (true);
		this.redraw ();
	}

	public void hide () {
		this.gameObject.SetActive (false);
	}
	public void redraw () {
		this.redrawHeroGrid ();
	}

	void redrawHeroBattleGrid () {
	}

	void redrawHeroGrid () {
		this.heroList.Clear ();
		
		
		this.heroGrid.flushData ();
	}
}
