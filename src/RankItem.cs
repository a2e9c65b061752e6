/*
 * RankItemVo holds one tier card; RankItem renders it in the tier grid that RankPanel builds.
 * Clicking a card records the tier in Proxy.rankProxy, clears Model.rankVo and requests rows 1..20
 * of that tier. RankProxy.onRankListGet then opens RankInfoPanel with the values saved through
 * setRankInfo. updateData marks the player's own tier by comparing the card index with
 * Proxy.rankProxy.rank.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class RankItemVo
{
	public int index;
	public string rankSprite;
	public string rankLabel;
	public string scoreNameLabel;
	public string scoreLabel;
	/// <summary>
	/// Seven entries, one for each tier index 1..7.
	/// </summary>
	private List<string> maxRankScore = new List<string>(){"0", "1100", "1375", "1800", "2375", "3100", "3275"};
	/// <summary>
	/// i is the 1-based tier index; for MAXSCORE it must be 1..7, since the score is read at i-1.
	/// Example: i=3 gives sprite "maxrank_3" and score "1375". For other types, sprite and score
	/// stay null.
	/// </summary>
	public RankItemVo (int i, string rankLabel)
	{
		this.index = i;
		if(Proxy.rankProxy.rankType == RANK_TYPE.MAXSCORE)
		{
			this.rankSprite = string.Format ("maxrank_{0}", index);
			this.scoreLabel = maxRankScore [i-1];
			
		}
		this.rankLabel = rankLabel;
	}
}
public class RankItem : BaseItemRender
{
	public RankItemVo vo;

	public GameObject medal;

	public GameObject rankName;
	
	public GameObject scoreLabelObj;
	
	public UISprite dark;

	public UISprite rankSprite;

	public UILabel rankLabel;

	public UILabel scoreNameLabel;

	public UILabel scoreLabel;

	public UILabel rankTopLabel;

	public UILabel rankTitleLabel;

	void init ()
	{
		Utils.setUiItemWithSameName(this, new string[]{"dark", "medal", "rankName", "scoreLabelObj"}, string.Empty);
		Utils.setUiItemWithSameName (this, new string[] {"label"}, "spriteName");
		Utils.setUiItemWithSameName (this, new string[] {"rankSprite"}, "medal");
		Utils.setUiItemWithSameName (this, new string[] {"rankLabel","rankTitleLabel"}, "rankName");
		Utils.setUiItemWithSameName (this, new string[] {"scoreNameLabel","scoreLabel","rankTopLabel"}, "scoreLabelObj");
		
		UIEventListener.Get (this.gameObject).onClick = this.OnClickIndex;

	}

	void OnClickIndex (GameObject go)
	{

		Proxy.rankProxy.rankSelectID = vo.index;

		// userRankId survives only when the player clicks their own tier. Otherwise it is zeroed,
		// so the branch below is taken only for the own tier with a position above 7.
		Proxy.rankProxy.userRankId = vo.index == Proxy.rankProxy.rank ? Proxy.rankProxy.userRankId : 0 ;

		//重置列表
		Model.rankVo.clear ();
		
		//向服务端发送请求
		if (vo.index == Proxy.rankProxy.rank && Proxy.rankProxy.userRankId > 7) {
			Proxy.rankProxy.userRankSelected = true;
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.scrollInt = 20;
			ArenaSubRankListRqst request = new ArenaSubRankListRqst (RANK_TYPE.MAXSCORE, vo.index, true, 1, Proxy.rankProxy.scrollInt);
			request.send ();
			View.rankView.rankInfoPanel.rankShowBtn.SetActive (true);
		} else {
			Proxy.rankProxy.userRankSelected = false;
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.scrollInt = 20;
			ArenaSubRankListRqst request = new ArenaSubRankListRqst (RANK_TYPE.MAXSCORE, vo.index, false, 1, Proxy.rankProxy.scrollInt);
			request.send ();
			View.rankView.rankInfoPanel.rankShowBtn.SetActive (false);
		}
		// Saved for RankInfoPanel.show, which onRankListGet calls when the response arrives.
		Proxy.rankProxy.setRankInfo (vo.rankLabel, vo.index, vo.rankSprite);
	}

	void Awake ()
	{
		this.init ();
	}
	/// <summary>
	/// Data that is not a RankItemVo hides the card, so unused grid slots stay invisible.
	/// </summary>
	public override void updateData (object data)
	{
		base.updateData (data);
		this.init ();


		//解析数据
		this.vo = data as RankItemVo;
		if (this.vo == null) {
			this.gameObject.SetActive (false);
			return;
		}
		this.gameObject.SetActive (true);

		this.rankSprite.spriteName = vo.rankSprite;

		this.scoreLabel.text = vo.scoreLabel;
		this.rankLabel.text = vo.rankLabel;
		
		//更新颜色
		//其他名次置灰
		this.dark.spriteName = string.Format ("dark{0}", vo.index);
		
		// Only the player's own tier card shows a position title. The shared icon moves to this
		// card's x and to y = 77.6 + (index-1)*15; for index 3 that is 107.6.
		this.rankTitleLabel.text = vo.index == Proxy.rankProxy.rank ? "第" + Proxy.rankProxy.userRankId.ToString () + "名" : string.Empty;
		if (vo.index == Proxy.rankProxy.rank) {
			View.rankView.rankPanel.icon.transform.localPosition = new Vector3 (this.gameObject.transform.localPosition.x, 77.6f + (vo.index -1) * 15, 0);
		}
		
		//更新名次注意
		this.rankTopLabel.text = string.Empty;
		if (Proxy.rankProxy.rankType == RANK_TYPE.MAXSCORE) {
			// Cleared first so that reused cards keep no old text; only tiers 5, 6 and 7 get a
			// note.
			this.rankTopLabel.text = vo.index == 5 ? "·仅限100名" : (vo.index == 6 ? "·仅限50名" : (vo.index == 7 ? "·仅限20名" : string.Empty));
		}
	}
}
