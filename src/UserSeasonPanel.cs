/*
 * Shows the profile owner's season data from Proxy.userProxy.userInfoSeasonResponse: rank and
 * score progress, the season end tip and background, fight and win counts, and two reward entries.
 * show binds the widgets once, then redraw fills each part in turn.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class UserSeasonPanel : MonoBehaviour {

	public UISprite rankIcon;
	public UISprite bgSeason;

	public UILabel labVectory;
	public UILabel labTip;
	public UILabel labCount;
	public UILabel labRankSlider;
	public UILabel labMaxVectory;
	public UILabel labRank;

	public List<BattleRankRewardItemVo> rewardList = new List<BattleRankRewardItemVo>();
	
	public DataGroup rewardGrid;
	
	bool isInit;
	void init(){
		if(isInit){
			return;
		}
		isInit = true;

		Utils.setUiItemWithSameName(this,new string[]{
			"labVectory"}, "season/score/vectory");

		Utils.setUiItemWithSameName(this,new string[]{
			"labMaxVectory"}, "season/score/maxVectory");

		Utils.setUiItemWithSameName(this,new string[]{
			"labCount"}, "season/score/count");

		Utils.setUiItemWithSameName(this,new string[]{"rewardGrid"}, "season/reward");

		Utils.setUiItemWithSameName(this,new string[]{"labRank","labRankSlider","rankIcon"}, "season/rank");

		Utils.setUiItemWithSameName(this,new string[]{
			"labTip","bgSeason"
		});

		rewardGrid.init(rewardList,typeof(BattleRankRewardItem));
	}

	// Use this for initialization
	void Awake () {
		init();
	}
	
	public void show(){
		init();
		gameObject.SetActive(true);
		redraw();
	}
	
	public void hide(){
		gameObject.SetActive(false);
	}
	
	public void redraw(){
		redrawRank();
		redrawInfo();
		redrawScore();
		redrawRewardGrid();
	}
	
	void redrawRank(){
		SeasonInfoResponse seasonInfoResponse = Proxy.userProxy.userInfoSeasonResponse;
		// Each redraw step returns early while the response is null, leaving its labels as they
		// were. Only the reward grid is cleared in that case.
		if(seasonInfoResponse == null){
			return;
		}
		int curScore = seasonInfoResponse.curMaxRankScore;
		int maxScore = seasonInfoResponse.targetMaxRankScore;
		MAxRankBaseVo maxRankBaseVo = BaseData.MAxRankBaseMap[seasonInfoResponse.curMaxRankId];
		// Shows the current score over the target score. Example: 1200 and 1500 give 1200/1500
		// followed by 分.
		labRankSlider.text = string.Format("{0}/{1}分", curScore, maxScore);
		// The rank icon is picked by the Type of the MAxRankBaseMap entry keyed by curMaxRankId.
		rankIcon.spriteName = string.Format("maxrank_{0}", maxRankBaseVo.Type);
		labRank.text = maxRankBaseVo.Name;
	}
	
	void redrawInfo(){
		SeasonInfoResponse seasonInfoResponse = Proxy.userProxy.userInfoSeasonResponse;
		if(seasonInfoResponse == null){
			return;
		}
		System.DateTime time = Proxy.timeProxy.getDateTime(seasonInfoResponse.seasonEndUnix);
		labTip.text = string.Format("赛季结束时间{0}月{1}日",time.Month, time.Day);
		// The end date tip shows month and day only, and appears only when seasonEndIsShow is set.
		labTip.gameObject.SetActive(seasonInfoResponse.seasonEndIsShow);
		bgSeason.spriteName = string.Format("season_{0}_0",seasonInfoResponse.seasonId);
	}
	
	void redrawScore(){
		SeasonInfoResponse seasonInfoResponse = Proxy.userProxy.userInfoSeasonResponse;
		if(seasonInfoResponse == null){
			return;
		}
		labCount.text = seasonInfoResponse.seasonFightNum.ToString();
		labVectory.text = seasonInfoResponse.seasonWinNum.ToString();
		labMaxVectory.text = seasonInfoResponse.seasonMaxMultiWinNum.ToString();
	}
	
	void redrawRewardGrid(){
		rewardList.Clear();
		SeasonInfoResponse seasonInfoResponse = Proxy.userProxy.userInfoSeasonResponse;
		if(seasonInfoResponse != null){
			// The first reward tracks progress in rank score and win count.
			rewardList.Add(new BattleRankRewardItemVo(
				seasonInfoResponse.award1,
				seasonInfoResponse.award1CurMaxRankScore,
				seasonInfoResponse.award1TargetMaxRankScore,
				seasonInfoResponse.award1CurWinNum,
				seasonInfoResponse.award1TargetWinNum));
				
			// The second reward passes 1 and 1 for its score pair, and compares the current rank
			// id with the target rank id in its second pair.
			rewardList.Add(new BattleRankRewardItemVo(
				seasonInfoResponse.award2,
				1,
				1,
				seasonInfoResponse.curMaxRankId,
				seasonInfoResponse.award2TargetMaxRankId));
		}
		rewardGrid.flushData();
	}
}
