/*
 * Battle rank screen that binds its widgets by child path and wires the start, max-rank and back
 * buttons. On show it draws the rank, season info, score and rewards from the season response held
 * by the rank proxy. Each drawing step does nothing when that response is null, except the reward
 * grid, which is emptied. The start buttons set battle and team types on the shared battle model
 * before opening the prepare screen. Showing may start the one-versus-one guide, and hiding
 * interrupts it.
 */
using System;
using System.Collections.Generic;
using protocol;
using UnityEngine;

public class BattleRankView : ModuleBaseView
{

	public UISprite rankIcon;
	public UISprite bgSeason, bgSeason1;
	public UILabel labVectory;
	public UILabel labTip;
	public UILabel labCount;
	public UILabel labRankSlider;
	public UILabel labMaxVectory;
	public UILabel labRank;
	public GameObject btnBack;
	public GameObject btnMaxRank;
	public GameObject btnStartOne;
	public GameObject btnStartTwo;
	public DataGroup rewardGrid;

	/// <summary>
	/// Shared with rewardGrid after Awake; redrawRewardGrid refills this list in place and then
	/// asks the grid to flush.
	/// </summary>
	public List<BattleRankRewardItemVo> rewardList = new List<BattleRankRewardItemVo> ();


	public BattleRankView ()
	{
	}


	private void Awake ()
	{
		Utils.setUiItemWithSameName (this, new string[]{ "labVectory"}, "score/vectory");
		Utils.setUiItemWithSameName (this, new string[]{ "labMaxVectory"}, "score/maxVectory");
		Utils.setUiItemWithSameName (this, new string[]{ "labCount"}, "score/count");
		Utils.setUiItemWithSameName (this, new string[]{ "rewardGrid"}, "reward");
		Utils.setUiItemWithSameName (this, new string[]{ "labRank", "labRankSlider", "rankIcon"}, "rank");

		Utils.setUiItemWithSameName (this, new string[]{
			"btnStartOne", "btnStartTwo", "btnMaxRank", "labTip",  "btnBack","bgSeason","bgSeason1"
		});

		rewardGrid.init (rewardList, typeof(BattleRankRewardItem));

		UIEventListener.Get (btnStartOne).onClick = onClickStartOne;
		UIEventListener.Get (btnStartTwo).onClick = onClickStartTwo;
		UIEventListener.Get (btnMaxRank).onClick = onClickMaxRank;
		UIEventListener.Get (btnBack).onClick = onClickBack;
	}





	private void onClickStartOne (GameObject go)
	{

		Model.battleVo.battleType = BATTLE_TYPE.ONE_VS_ONE;
		Model.battleVo.teamType = TEAM_TYPE.NORMAL__;
		Proxy.battlePrepareProxy.show ();
	}

	private void onClickStartTwo (GameObject go)
	{

		Model.battleVo.battleType = BATTLE_TYPE.TWO_VS_TWO;
		Model.battleVo.teamType = TEAM_TYPE.NORMAL__;
		Proxy.battlePrepareProxy.show ();

	}

	private void onClickMaxRank (GameObject go)
	{

		Proxy.rankProxy.show ();
		Proxy.rankProxy.view.OnClickMaxRank ();

	}

	private void onClickBack (GameObject go)
	{
		Proxy.battleRankProxy.hide ();

	}


 		
	public override void show ()
	{
		base.show ();
		Proxy.userMoneyProxy.show ();
		initGuide ();
		redraw ();
	}

	public override void hide ()
	{
		base.hide ();
		Proxy.userMoneyProxy.hide ();
		// Interrupts the same one-versus-one guide that initGuide may have started.
		Model.eventManager.dispatchEvent (new GameEventArgs (BaseEvent.GuideInterrupt, Proxy.guideProxy.getGuideId (BATTLE_TYPE.ONE_VS_ONE)));

	}

	private void initGuide ()
	{
		// The guide only starts when one-versus-one battle is open, and it is anchored at the
		// start-one button's world position.
		if (Proxy.indexSceneBattleProxy.isBattleOpen (BATTLE_TYPE.ONE_VS_ONE)) {

			int guideId = Proxy.guideProxy.getGuideId (BATTLE_TYPE.ONE_VS_ONE);

			Model.eventManager.dispatchEvent (
				new GameEventArgs (
					BaseEvent.GuideModelStart,
					new GuideModelItemVo (guideId, btnStartOne.transform.position, Vector3.zero)));

		}

	}


	public void redraw ()
	{
		redrawRank ();
		redrawInfo ();
		redrawScore ();
		redrawRewardGrid ();
	}

	private void redrawRank ()
	{

		SeasonInfoResponse data = Proxy.battleRankProxy.response;

		if (data == null)
			return;
		int curScore = data.curMaxRankScore;
		int maxScore = data.targetMaxRankScore;

		// Looks up the current rank in the base rank table; the icon name is built from its type,
		// so type 3 gives maxrank_3.
		MAxRankBaseVo rankVo = BaseData.MAxRankBaseMap [data.curMaxRankId];

		labRankSlider.text = string.Format ("{0}/{1}分", curScore, maxScore);
		rankIcon.spriteName = string.Format ("maxrank_{0}", rankVo.Type);
		labRank.text = rankVo.Name;
	}

	private void redrawInfo ()
	{

		SeasonInfoResponse data = Proxy.battleRankProxy.response;
		if (data == null)
			return;

		// The season end comes from a Unix stamp converted by the time proxy; the tip is only
		// visible when seasonEndIsShow is set.
		System.DateTime tend = Proxy.timeProxy.getDateTime (data.seasonEndUnix);

		labTip.text = string.Format ("赛季结束时间{0}月{1}日{2}点{3}分", tend.Month, tend.Day, tend.Hour, tend.Minute);

		labTip.gameObject.SetActive (data.seasonEndIsShow);
		// Season backgrounds are chosen by id, so season 2 uses season_2_0 and season_2_1.
		bgSeason.spriteName = string.Format ("season_{0}_0", data.seasonId);
		bgSeason1.spriteName = string.Format ("season_{0}_1", data.seasonId);

	}

	private void redrawScore ()
	{

		SeasonInfoResponse data = Proxy.battleRankProxy.response;
		if (data == null)
			return;

		labCount.text = data.seasonFightNum.ToString ();
		labVectory.text = data.seasonWinNum.ToString ();
		labMaxVectory.text = data.seasonMaxMultiWinNum.ToString ();
	}

	private void redrawRewardGrid ()
	{
		// Cleared before the null check, so without a response the grid flushes empty.
		rewardList.Clear ();


		SeasonInfoResponse data = Proxy.battleRankProxy.response;

		if (data != null) {

			rewardList.Add ( new BattleRankRewardItemVo (data.award1, data.award1CurMaxRankScore, data.award1TargetMaxRankScore, data.award1CurWinNum, data.award1TargetWinNum));
			// The second reward passes 1 and 1 for the score pair, so its score side always reads
			// 1/1, reached. Its condition compares the current rank id with the target rank id, so
			// 5 and 7 give 5/7, not reached.
			rewardList.Add ( new BattleRankRewardItemVo (data.award2, 1, 1, data.curMaxRankId, data.award2TargetMaxRankId));

		}

		rewardGrid.flushData ();

	}


}
