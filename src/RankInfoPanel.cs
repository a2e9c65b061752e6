/*
 * Shows a paged leaderboard in a scrollable grid, with header labels and row contents chosen by
 * rank type. init binds child UI objects once, hands the shared rankList to rankInfoGrid, and
 * wires the return button, the show button and the bottom-of-scroll callback. Paging state lives
 * on Proxy.rankProxy (scrollInt, isResetPosition, userRankSelected, rankSelectID): onMovingBottom
 * and OnClickShowBtn update it and send a request for a row range. redraw rebuilds rankList from
 * Model.rankVo and flushes it into the grid, scrolling back to the top only when isResetPosition
 * is true.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class RankInfoPanel : MonoBehaviour
{

	//----------------------------user define----------------------------
	public DataGroup rankInfoGrid;
	public UIScrollView rankInfoItems;
	/// <summary>
	/// The same list object is passed to rankInfoGrid.init, so each redraw method clears and
	/// refills it in place and then calls flushData instead of creating a new list.
	/// </summary>
	public List<RankInfoItemVo> rankList = new List<RankInfoItemVo> ();
	/// <summary>
	/// Guards init, which Awake and both show overloads call, so grid setup and the click handlers
	/// are assigned only once.
	/// </summary>
	private bool isInit = false;

	public UILabel label;

	public UILabel label1;
	public UILabel label2;
	public UILabel label3;
	public UILabel label4;
	public UILabel scoreLabel2;
	public UILabel scoreLabel3;
	public GameObject progressbar;
	/// <summary>
	/// Copied from Proxy.rankProxy.rankType on each show call. redraw picks its labels from this
	/// copy, while redrawRankGrid and onMovingBottom read the proxy value directly.
	/// </summary>
	protocol.RANK_TYPE rankType ;

	//personalInfo在MAX中

	public GameObject rankReturnBtn;

	public GameObject hero;
	
	public GameObject personalInfo;
	
	public GameObject rankSelected;

	public GameObject title;

	public GameObject playerInfo1;

	public GameObject rankShowBtn;

	public UILabel rankReturnBtnLabel;

	public UILabel herolName;

	public UILabel rankInfoPanelName;
	public UILabel rankShoBtnLabel;

	public PlayerInfo playerInfo;

	public UISprite rankIcon;
	public UISprite heroIcon;
	private string nameRank;

	private UIWrapContent WrapContent;
	private UIWrapContentHelper WrapContentHelper;
	void init ()
	{
		if (this.isInit) {
			return;
		}
		this.isInit = true;

		// Each call passes field names and the child path they are found under; an empty path
		// stands for the panel root.
		Utils.setUiItemWithSameName (this, new string[] {"hero", "personalInfo"}, "rankSelected");

		Utils.setUiItemWithSameName (this, new string[] {"rankInfoGrid"}, "rankInfoItems");
		
		Utils.setUiItemWithSameName (this, new string[] { "rankInfoItems", "rankSelected", "title", "playerInfo1", "progressbar"}, string.Empty);
		Utils.setUiItemWithSameName (this, new string[] {"label3","label4","label","label1","label2"}, "title");
		Utils.setUiItemWithSameName (this, new string[] { "rankReturnBtn","rankIcon","rankInfoPanelName","rankShowBtn"}, "rankSelected/personalInfo");
		Utils.setUiItemWithSameName (this, new string[] { "herolName", "heroIcon"}, "rankSelected/hero");
		Utils.setUiItemWithSameName (this, new string[] { "rankReturnBtnLabel"}, "rankSelected/personalInfo/rankReturnBtn");
		Utils.setUiItemWithSameName(this, new string[]{"rankShoBtnLabel" }, "rankSelected/personalInfo/rankShowBtn");
		Utils.addUIItemComponent (this, new string[] {"playerInfo"}, string.Empty);


		// Rows are built as RankInfoItem from the entries of rankList.
		this.rankInfoGrid.init (this.rankList, typeof(RankInfoItem));
		UIEventListener.Get (this.rankReturnBtn).onClick = this.OnClickReturnBtn;
		UIEventListener.Get (this.rankShowBtn).onClick = this.OnClickShowBtn;
		rankInfoItems.onMovingBottom = onMovingBottom;
	}

	/// <summary>
	/// Called when the scroll view reaches the bottom, and requests the next 20 rows. Example: with
	/// scrollInt 20 and 20 loaded rows, it asks for rows 21 to 40 and sets scrollInt to 40.
	/// </summary>
	void onMovingBottom ()
	{
		Debug.Log (Model.rankVo.commonArenRankList.Count + " " + Proxy.rankProxy.scrollInt);
		// If the loaded list is shorter than scrollInt, say 15 rows against 20, it returns without
		// a request. Army rankings count commonArmyRankList; every other type counts
		// commonArenRankList.
		if(Proxy.rankProxy.rankType == RANK_TYPE.ARMY)
		{
			if(Model.rankVo.commonArmyRankList.Count < Proxy.rankProxy.scrollInt)
			{
				return;
			}
		}
		else
		{
			if(Model.rankVo.commonArenRankList.Count < Proxy.rankProxy.scrollInt)
			{
				return;
			}
		}
		
		// Cleared so the redraw for this appended page keeps the current scroll position.
		Proxy.rankProxy.isResetPosition = false;
		int currentStrat = Proxy.rankProxy.scrollInt + 1;
		Proxy.rankProxy.scrollInt += 20;
		// For MAXSCORE the request depends on the view: either the full list, or the sub-list
		// split by userRankSelected. ARMY uses its own request, which carries no type or selection
		// id.
		if (Proxy.rankProxy.rankType == RANK_TYPE.MAXSCORE) 
		{
			if(Proxy.rankProxy.isRankList)
			{
				RankListRqst request = new RankListRqst (Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID,currentStrat, Proxy.rankProxy.scrollInt);
				request.send ();
			}
			else
			{
				if(Proxy.rankProxy.userRankSelected)
				{
					ArenaSubRankListRqst request = new ArenaSubRankListRqst (Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID, true , currentStrat, Proxy.rankProxy.scrollInt);
					request.send ();
				}
				else
				{
					ArenaSubRankListRqst request = new ArenaSubRankListRqst (Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID, false, currentStrat, Proxy.rankProxy.scrollInt);
					request.send ();
				}
			}
			

		} else if(Proxy.rankProxy.rankType == RANK_TYPE.ARMY)
		{
			
			ArmyRankListRqst request = new ArmyRankListRqst ( currentStrat, Proxy.rankProxy.scrollInt);
			request.send ();
		}
		else {
			RankListRqst request = new RankListRqst (Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID, currentStrat, Proxy.rankProxy.scrollInt);
			request.send ();
		}

	}

	/// <summary>
	/// Flips between the whole sub-ranking and the player's own view. It then restarts paging at
	/// rows 1 to 20 and sets isResetPosition, so the list jumps back to the top.
	/// </summary>
	void OnClickShowBtn (GameObject go)
	{
		Proxy.rankProxy.userRankSelected = !Proxy.rankProxy.userRankSelected;

		// The label names the view that the next click will switch to.
		rankShoBtnLabel.text = Proxy.rankProxy.userRankSelected ? "显示全部" : "显示自己";
		
		if(Proxy.rankProxy.userRankSelected)
		{
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.scrollInt = 20;
			ArenaSubRankListRqst request = new ArenaSubRankListRqst (Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID, true ,1, Proxy.rankProxy.scrollInt);
			request.send ();
		}
		else
		{
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.scrollInt = 20;
			ArenaSubRankListRqst request = new ArenaSubRankListRqst (Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID, false, 1, Proxy.rankProxy.scrollInt);
			request.send ();
		}

		// Runs on the model data present at click time, not on the reply to the request just sent.
		redraw ();
	}
	/// <summary>
	/// Hides the panel and requests the sub-rank overview for the current rank type.
	/// </summary>
	void OnClickReturnBtn (GameObject go)
	{
		hide ();
		
		ArenaSubRankRqst request = new ArenaSubRankRqst (Proxy.rankProxy.rankType);
		request.send ();

	}

	void Awake ()
	{
		this.init ();
		// Runs before any show call, so rankType still holds its default value here.
		this.redraw ();
	}

	public void show ()
	{
		this.init ();
		this.gameObject.SetActive (true);
		rankType = Proxy.rankProxy.rankType;
		this.redraw ();
	}

	/// <summary>
	/// Used for a chosen sub-ranking. The title gets a suffix appended to the given name, the icon
	/// is set, and the hero block is hidden in favour of personalInfo.
	/// </summary>
	public void show (string rankInfoPanelNameInput, int rankId, string rankSprite)
	{
		this.init ();
		rankInfoPanelName.text = rankInfoPanelNameInput + "榜单排行";
		nameRank = rankInfoPanelNameInput;
		this.gameObject.SetActive (true);
		rankType = Proxy.rankProxy.rankType;
		rankIcon.spriteName = rankSprite;
		hero.SetActive (false);
		personalInfo.SetActive (true);
		this.redraw ();
	}


	public void hide ()
	{
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Sets the column headers for the type, then fills the grid. label2 is overwritten only for
	/// ARMY, and any type not matched below falls to the last branch.
	/// </summary>
	void redraw ()
	{
		label1.text = "名称";
		label2.text = "等级";
		if (rankType == RANK_TYPE.MAXSCORE) {
			if(Proxy.rankProxy.isRankList)
			{
				label3.text = "积分";
				label4.text = "段位";
				redrawRankGrid();
			}
			else
			{
				// This is the MAXSCORE sub-ranking view: the player info objects are hidden and
				// the rows come from redrawMaxRankInfoGrid.
				label3.text = "积分";
				label4.text = "段位";
				rankReturnBtnLabel.text = "全部段位";
				redrawMaxRankInfoGrid ();
				playerInfo.gameObject.SetActive(false);
				playerInfo1.SetActive(false);
			}
		} else if (rankType == RANK_TYPE.VSALL) {
			label3.text = "场次";
			label4.text = "夺冠次数";
			redrawRankGrid ();
		} else if (rankType == RANK_TYPE.ARMY)
		{
			label2.text = "族长";
			label3.text = "人数";
			label4.text = "贡献";
			redrawArmyGrid();
		} else {
			label3.text = "场次";
			label4.text = "胜利次数";
			redrawRankGrid ();
		}
	}

	void redrawArmyGrid ()
	{
		this.rankList.Clear ();
		// When the proxy is null the list stays empty and flushData is not called, so the grid
		// keeps its previous rows.
		if (Proxy.rankProxy == null) {
			return;
		}

		for (int i = 0; i < Model.rankVo.commonArmyRankList.Count; i++) {
			// Army rows put the commander name in the level column, and the icon where player rows
			// carry nameBox.
			this.rankList.Add (new RankInfoItemVo (Model.rankVo.commonArmyRankList[i].rank.ToString (), Model.rankVo.commonArmyRankList[i].name, Model.rankVo.commonArmyRankList[i].commanderName.ToString(), Model.rankVo.commonArmyRankList [i].value1.ToString (), Model.rankVo.commonArmyRankList [i].value2.ToString(),Model.rankVo.commonArmyRankList[i].icon,Model.rankVo.commonArmyRankList[i].commanderUid));
		}
		this.rankInfoGrid.flushData ();
		if (Proxy.rankProxy == null) {
			rankInfoItems.ResetPosition ();
		} else if(Proxy.rankProxy.isResetPosition){
			rankInfoItems.ResetPosition ();
		}
	}


	void redrawRankGrid ()
	{
		this.rankList.Clear ();
		if (Proxy.rankProxy == null) {
			return;
		}

		// For MAXSCORE, value2 is a key into BaseData.MAxRankBaseMap and the mapped Name is shown;
		// other types show value2 as a number.
		if (Proxy.rankProxy.rankType == RANK_TYPE.MAXSCORE) {
			for (int i = 0; i < Model.rankVo.commonArenRankList.Count; i++) {
				this.rankList.Add (new RankInfoItemVo (Model.rankVo.commonArenRankList [i].rank.ToString (), Model.rankVo.commonArenRankList[i].name, Model.rankVo.commonArenRankList[i].level.ToString(), Model.rankVo.commonArenRankList [i].value1.ToString (), BaseData.MAxRankBaseMap [Model.rankVo.commonArenRankList [i].value2].Name, Model.rankVo.commonArenRankList[i].nameBox, Model.rankVo.commonArenRankList[i].uid));
			}
		} else {
			for (int i = 0; i < Model.rankVo.commonArenRankList.Count; i++) {
				this.rankList.Add (new RankInfoItemVo (Model.rankVo.commonArenRankList [i].rank.ToString (), Model.rankVo.commonArenRankList[i].name, Model.rankVo.commonArenRankList[i].level.ToString(), Model.rankVo.commonArenRankList [i].value1.ToString (), Model.rankVo.commonArenRankList [i].value2.ToString(), Model.rankVo.commonArenRankList[i].nameBox, Model.rankVo.commonArenRankList[i].uid));
			}
		}
		this.rankInfoGrid.flushData ();
		if (Proxy.rankProxy == null) {
			rankInfoItems.ResetPosition ();
		} else if(Proxy.rankProxy.isResetPosition){
			rankInfoItems.ResetPosition ();
		}
	}

	void redrawMaxRankInfoGrid ()
	{
		this.rankList.Clear ();
		for (int i = 0; i < Model.rankVo.commonArenRankList.Count; i++) {
			// In the player's own view, the entry at index 3 is added twice, first with the extra
			// false argument and then as a normal row, and the show button label is set.
			if (Proxy.rankProxy.userRankSelected && i == 3) {
				this.rankList.Add (new RankInfoItemVo (Model.rankVo.commonArenRankList [i].rank.ToString (), Model.rankVo.commonArenRankList[i].name, Model.rankVo.commonArenRankList[i].level.ToString(), Model.rankVo.commonArenRankList [i].value1.ToString (), BaseData.MAxRankBaseMap [Model.rankVo.commonArenRankList [i].value2].Name, false, Model.rankVo.commonArenRankList[i].nameBox, Model.rankVo.commonArenRankList[i].uid));
				this.rankList.Add (new RankInfoItemVo (Model.rankVo.commonArenRankList [i].rank.ToString (), Model.rankVo.commonArenRankList[i].name, Model.rankVo.commonArenRankList[i].level.ToString(), Model.rankVo.commonArenRankList [i].value1.ToString (), BaseData.MAxRankBaseMap [Model.rankVo.commonArenRankList [i].value2].Name, Model.rankVo.commonArenRankList[i].nameBox, Model.rankVo.commonArenRankList[i].uid));
				rankShoBtnLabel.text = "显示全部";
			} else {
				Debug.Log( Model.rankVo.commonArenRankList [i].value2);
				Debug.Log(BaseData.MAxRankBaseMap [Model.rankVo.commonArenRankList [i].value2]);
				
				this.rankList.Add (new RankInfoItemVo (Model.rankVo.commonArenRankList [i].rank.ToString (), Model.rankVo.commonArenRankList[i].name, Model.rankVo.commonArenRankList[i].level.ToString(), Model.rankVo.commonArenRankList [i].value1.ToString (), BaseData.MAxRankBaseMap [Model.rankVo.commonArenRankList [i].value2].Name, Model.rankVo.commonArenRankList[i].nameBox, Model.rankVo.commonArenRankList[i].uid));
			}
		}
		// Same reset rule as the other grids: the position resets only when isResetPosition is
		// true.
		this.rankInfoGrid.flushData ();
		if (Proxy.rankProxy == null) {
			rankInfoItems.ResetPosition ();
		} else if(Proxy.rankProxy.isResetPosition){
			rankInfoItems.ResetPosition ();
		}
	}
}
