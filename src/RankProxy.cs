/*
 * Holds the shared state of the ranking screen and handles four server responses registered in
 * init. Each handler passes the response to Model.rankVo, updates userRankId or isRankList, lays
 * out RankInfoPanel parts, and swaps which of RankInfoPanel and RankPanel is visible. isRankList
 * tells RankInfoPanel whether a full list or a tier sub-list is showing. scrollInt and
 * isResetPosition carry paging state from request to response. ResetRankView starts the flow: it
 * chooses MAXSCORE and requests ArenaSubRank, and OnRankGet answers by showing the tier panel.
 */
using UnityEngine;
using protocol;
using System;

public class RankProxy : UIProxy<RankView>
{
	public RANK_TYPE rankType = RANK_TYPE.MAXSCORE;

	/// <summary>
	/// The player's tier Type from BaseData.MAxRankBaseMap, set in OnRankGet and compared with
	/// RankItemVo.index.
	/// </summary>
	public int rank = 0;
	
	/// <summary>
	/// The player's position in the current list; 0 when a response carries no own entry.
	/// </summary>
	public int userRankId = 0;

	public bool isUser = false;

	public bool userRankSelected = false;

	public bool isRankList = false;

	public int rankSelectID = 0;

	public RankTabEnum selectedTab;

	public int selectedTabSub;
	
	public int rankTitleItemId = 0;

	public bool isResetPosition = false;

	/// <summary>
	/// End of the last requested row range; reset to 20 and raised by 20 per page.
	/// </summary>
	public int	scrollInt;
	
	public  int index;
	public string rankLabel;
	public string rankSprite;

	/// <summary>
	/// Stores the clicked tier's label, index and sprite until onRankListGet passes them to
	/// RankInfoPanel.show.
	/// </summary>
	public void setRankInfo (string rankLabel, int index, string rankSprite)
	{
		this.rankLabel = rankLabel;
		this.index = index;
		this.rankSprite = rankSprite;
		
	}

	protected override void init ()
	{
		base.init ();

		MsgManager.Instance.addEventListener (MSG.ArenaSubRankList, new VelvitroEvent (this.onRankListGet), 0);
		MsgManager.Instance.addEventListener (MSG.ArenaSubRank, new VelvitroEvent (this.OnRankGet), 0);
		MsgManager.Instance.addEventListener (MSG.RankList, new VelvitroEvent (this.onRankOtherGet), 0);
		MsgManager.Instance.addEventListener (MSG.ArmyRankList, new VelvitroEvent (this.onArmyRankList), 0);
	}

	/// <summary>
	/// Layout is set before show is called. The player row is hidden when there is no own army rank
	/// or its rank is 0.
	/// </summary>
	void onArmyRankList (GameEventArgs e)
	{
		ArmyRankListResponse response = (e.data as Message).response.armyRankListResponse;
		
		this.isRankList = true;
		Model.rankVo.updateRankVo (response);

		if (response.myRankInfo == null) {
			this.userRankId = 0;
		} else {
			this.userRankId = response.myRankInfo.rank;
		}
		
		if (Proxy.rankProxy.rankType == RANK_TYPE.ARMY) {
			
			View.rankView.rankInfoPanel.rankSelected.SetActive(false);
			
			View.rankView.rankInfoPanel.title.transform.localPosition = new Vector3(57, 245, 0);
			
			View.rankView.rankInfoPanel.progressbar.transform.localPosition = new Vector3(519.4f, 16.82f, 0);
			View.rankView.rankInfoPanel.progressbar.transform.localScale = new Vector3(1, 1.2f, 0);
			
			View.rankView.rankInfoPanel.rankInfoItems.GetComponent<UIPanel>().baseClipRegion = new Vector4(-38, -98, 926, 458);
		} else {
			View.rankView.rankInfoPanel.rankSelected.SetActive(true);
			View.rankView.rankInfoPanel.title.transform.localPosition = new Vector3(48, 148.3f, 0);
			View.rankView.rankInfoPanel.rankInfoItems.GetComponent<UIPanel>().baseClipRegion = new Vector4(-38, -154, 926, 378);
		}
		View.rankView.rankInfoPanel.show ();
		View.rankView.rankPanel.hide ();
		
		
		//自己
		View.rankView.rankInfoPanel.playerInfo1.SetActive(true);
		if (Model.rankVo.myCommonArmyRank == null || Model.rankVo.myCommonArmyRank.rank == 0) {
			
			View.rankView.rankInfoPanel.playerInfo.hide();
		} else {
			View.rankView.rankInfoPanel.playerInfo.ListArmyRankShow ();
		}
	}

	/// <summary>
	/// The model is cleared only when isResetPosition is set; a paged response (flag false) passes
	/// its rows in without clearing.
	/// </summary>
	void onRankOtherGet (GameEventArgs e)
	{
		RankListResponse response = (e.data as Message).response.rankListResponse;
		
		this.isRankList = true;
		if(this.isResetPosition)
		{
			Model.rankVo.clear ();
		}
		Model.rankVo.updateRankVo (response.rankList);
		Model.rankVo.updateRankVo (response.myRankInfo);
		
		if (response.myRankInfo == null) {
			this.userRankId = 0;
		} else {
			this.userRankId = response.myRankInfo.rank;
		}
		
		// VSALL, MAXSCORE and FIGHT use the taller list with rankSelected hidden; other types show
		// rankSelected above a shorter list.
		if (Proxy.rankProxy.rankType == RANK_TYPE.VSALL || Proxy.rankProxy.rankType == RANK_TYPE.MAXSCORE || Proxy.rankProxy.rankType == RANK_TYPE.FIGHT) {
			
			View.rankView.rankInfoPanel.rankSelected.SetActive(false);
			
			View.rankView.rankInfoPanel.title.transform.localPosition = new Vector3(57, 245, 0);
			
			View.rankView.rankInfoPanel.progressbar.transform.localPosition = new Vector3(519.4f, 16.82f, 0);
			View.rankView.rankInfoPanel.progressbar.transform.localScale = new Vector3(1, 1.2f, 0);
			
			View.rankView.rankInfoPanel.rankInfoItems.GetComponent<UIPanel>().baseClipRegion = new Vector4(-38, -98, 926, 458);
		} else {
			View.rankView.rankInfoPanel.rankSelected.SetActive(true);
			View.rankView.rankInfoPanel.title.transform.localPosition = new Vector3(48, 148.3f, 0);
			View.rankView.rankInfoPanel.rankInfoItems.GetComponent<UIPanel>().baseClipRegion = new Vector4(-38, -154, 926, 378);
		}
		View.rankView.rankInfoPanel.show ();
		View.rankView.rankPanel.hide ();
		
		
		//自己
		View.rankView.rankInfoPanel.playerInfo1.SetActive(true);
		if (Model.rankVo.myCommonArenaRank == null || Model.rankVo.myCommonArenaRank.rank == 0) {
			
			View.rankView.rankInfoPanel.playerInfo.hide();
		} else {
			View.rankView.rankInfoPanel.playerInfo.ListRankShow ();
		}
		
	}

	/// <summary>
	/// rank and the tier name and score labels are updated only for MAXSCORE. The score is shown
	/// with a fixed suffix.
	/// </summary>
	void OnRankGet (GameEventArgs e)
	{

		ArenaSubRankResponse response = (e.data as Message).response.arenaSubRankResponse;

		Model.rankVo.updateRankVo (response);

		this.userRankId = response.rank;
		//是否MAX指挥官段位功能
		if (Proxy.rankProxy.rankType == RANK_TYPE.MAXSCORE) {
			this.rank = BaseData.MAxRankBaseMap [response.rankId].Type;
			View.rankView.rankPanel.scoreLabel2.text = BaseData.MAxRankBaseMap [response.rankId].Name;
			View.rankView.rankPanel.scoreLabel3.text = response.score.ToString ()+"分";
		}
		View.rankView.rankInfoPanel.hide ();
		View.rankView.rankPanel.show ();
	}

	/// <summary>
	/// Sets isRankList false so redraw builds the tier sub-list. The model is not cleared here;
	/// RankItem.OnClickIndex clears it before the first page.
	/// </summary>
	void onRankListGet (GameEventArgs e)
	{
		ArenaSubRankListResponse response = (e.data as Message).response.arenaSubRankListResponse;
		Model.rankVo.updateRankVo (response.rankList);
		this.isRankList = false;
		View.rankView.rankInfoPanel.rankSelected.SetActive (true);
		View.rankView.rankInfoPanel.progressbar.transform.localPosition = new Vector3(519.4f, -37.8f, 0);
		View.rankView.rankInfoPanel.progressbar.transform.localScale = new Vector3 (1, 1, 0);
		View.rankView.rankInfoPanel.title.transform.localPosition = new Vector3 (56, 148.86f, 0);
		View.rankView.rankInfoPanel.rankInfoItems.GetComponent<UIPanel>().baseClipRegion = new Vector4(-38, -175, 926, 416);

		View.rankView.rankInfoPanel.show (Proxy.rankProxy.rankLabel, Proxy.rankProxy.index, Proxy.rankProxy.rankSprite);
		View.rankView.rankPanel.hide ();
	}

	/// <summary>
	/// Entry to the screen: forces MAXSCORE and the personInfo tab, then requests the player's
	/// tier; OnRankGet shows RankPanel.
	/// </summary>
	public void ResetRankView ()
	{
		//默认为MAX
		this.rankType = RANK_TYPE.MAXSCORE;
		this.selectedTab = RankTabEnum.personInfo;
		ArenaSubRankRqst request = new ArenaSubRankRqst (Proxy.rankProxy.rankType);
		request.send ();
	}
}
