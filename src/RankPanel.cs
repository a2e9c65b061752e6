/*
 * Shows the MAXSCORE tier grid plus the player's icon. redrawRankItem makes one RankItemVo per
 * name in maxScoreName, with 1-based indexes, so seven cards are built. This matches the seven
 * scores in RankItemVo. For any other rank type it returns before flushData. The text in
 * scoreLabel2 and scoreLabel3 is filled by RankProxy.OnRankGet, not here.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankPanel : MonoBehaviour
{

	//----------------------------user define----------------------------
	public DataGroup rankGrid;
	public List<RankItemVo> rankList = new List<RankItemVo> ();
	public UISprite bg;
	private List<string> maxScoreName = new List<string> (){"黄铜", "白银", "黄金", "铂金", "钻石", "超凡大师", "最强王者"};
	private bool isInit = false;
	public UILabel scoreLabel2;
	public UILabel scoreLabel3;
	public BaseRankIcon icon;


	void init ()
	{
		if (this.isInit) {
			return;
		}
		this.isInit = true;

		Utils.setUiItemWithSameName (this, new string[] {"rankGrid","bg"}, string.Empty);
		Utils.addUIItemComponent(this, new string[]{"scoreLabel2","scoreLabel3"}, "ScoreButton");
		Utils.addUIItemComponent (this, new string[] {"icon"}, string.Empty);
		this.rankGrid.init (this.rankList, typeof(RankItem));
	}

	void Awake ()
	{
		this.init ();
	}

	public void show ()
	{
		this.init ();
		this.gameObject.SetActive (true);
		this.redraw ();
	}

	public void hide ()
	{
		this.gameObject.SetActive (false);
	}

	public void redraw ()
	{
		this.redrawRankItem ();
		this.redrawIcon ();
	}

	void redrawIcon ()
	{
		icon.updateData( new BaseUserItemVo(Model.userVo.commonUser));
	}

	void redrawRankItem ()
	{
		this.rankList.Clear ();
		Vector2 tempVec;
		tempVec = new Vector2();
		if (Proxy.rankProxy.rankType == protocol.RANK_TYPE.MAXSCORE) {
			for (int i = 0; i < this.maxScoreName.Count; i++) {
				tempVec = getThePosition(maxScoreName.Count);
				this.rankList.Add (new RankItemVo (i+1, maxScoreName [i]));
			}
		}else{
			return;
		}

		this.rankGrid.flushData ();
	}


	Vector2 getThePosition(int i)
	{
		// bg.width and bg.height are divided as integers before the cast. A 700x330 bg with i=7
		// gives (100, 21), since 300/14 truncates to 21.
		return new Vector2 ((float)(bg.width/i),(float)((bg.height-30)/(2*i)));
	}
}
