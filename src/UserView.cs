/*
 * Hosts the profile screen. It builds the tab strip and shows the one panel that matches
 * Proxy.userProxy.selectedTab. Selecting a tab stores it, asks the proxy to fetch that tab's data
 * if it is not cached, then redraws; responses that arrive later redraw the active panel through
 * the proxy's handlers. The money tip panel is shown or hidden only when the profile belongs to
 * the local player.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class UserView : UIBaseView {

	public UserDataPanel userDataPanel;
	public UserScorePanel userScorePanel;
	public UserSeasonPanel userSeasonPanel;
	public UserSetPanel userSetPanel;
	public UserAchievementPanel userAchievementPanel;

	public GameObject btnBack;
	
	public DataGroup tabGrid;
	
	public List<UserTabItemVo> tabList;
	
	Dictionary<UserTabEnum, string> tabNames;

	public UserView () {
		//容器初始化
		tabList = new List<UserTabItemVo>();
		
		tabNames = new Dictionary<UserTabEnum, string> {
			{UserTabEnum.data, "个人资料"},
			{UserTabEnum.score, "历史战绩"},
			{UserTabEnum.season, "赛季"},
			{UserTabEnum.set, "设置"},
			{UserTabEnum.achievement, "成就"}
		};
	}

	// Use this for initialization
	void Awake () {
		Utils.addUIItemComponent(this,new string[]{
			"userDataPanel","userScorePanel","userSeasonPanel","userSetPanel","userAchievementPanel"
		});
		
		Utils.setUiItemWithSameName(this,new string[]{
			"tabGrid"
		},"tab");

		Utils.setUiItemWithSameName(this,new string[]{
			"btnBack"
		});

		tabGrid.init(tabList,typeof(UserTabItem));

		UIEventListener.Get(btnBack).onClick = onClickBack;
	}

	void onClickBack (GameObject go) {
		Proxy.userProxy.hide();
		// Back to a ranking that opened this profile: RankView.show resets it and clears the flag.
		if (Proxy.rankProxy.isUser) {
			Proxy.rankProxy.show ();
		}
	}

	public override void show ()
	{
		base.show ();
		if(Model.userVo.uid.Equals(Proxy.userProxy.uid)){
			Proxy.userMoneyProxy.showTipPanel(21);//钱钻不能飘
		}
		redraw();
	}

	public override void hide ()
	{
		base.hide ();
		if(Model.userVo.uid.Equals(Proxy.userProxy.uid)){
			Proxy.userMoneyProxy.hideTipPanel();
		}
	}

	public void selectTab(UserTabEnum userTabEnum){
		// Clicking the current tab again sends no request and causes no redraw.
		if(Proxy.userProxy.selectedTab == userTabEnum){
			return;
		}
		Proxy.userProxy.selectedTab = userTabEnum;
		Proxy.userProxy.rqstResponseInfo();
		redraw();
	}
	
	public void redraw(){
		redrawTabInfo();
	}
	
	void redrawTabInfo(){
		redrawTabGrid();
		redrawTabPanel();
	}
	
	void redrawTabGrid(){
		tabList.Clear();
		bool isSelf = Model.userVo.uid.Equals(Proxy.userProxy.uid);
		foreach(KeyValuePair<UserTabEnum, string> kv in tabNames){
			UserTabEnum tabEnum = kv.Key;
			string name = kv.Value;
			// The settings tab is listed only on the player's own profile, and only when
			// Constant.runModel is not 2.
			if(tabEnum == UserTabEnum.set && (!isSelf || Constant.runModel == 2)){
				continue;
			}
			tabList.Add(new UserTabItemVo(name,tabEnum));
		}
		tabGrid.flushData();
	}
	
	void redrawTabPanel(){
		// All panels are hidden first so that only the selected one stays visible.
		userDataPanel.hide();
		userScorePanel.hide();
		userSeasonPanel.hide();
		userSetPanel.hide ();
		userAchievementPanel.hide ();
		switch(Proxy.userProxy.selectedTab){
		case UserTabEnum.data:
			userDataPanel.show();
			break;
		case UserTabEnum.score:
			userScorePanel.show();
			break;
		case UserTabEnum.season:
			userSeasonPanel.show();
			break;
		case UserTabEnum.set:
			userSetPanel.show();
			break;
		case UserTabEnum.achievement:
			// Achievement data is requested every time this tab is shown, unlike the cached tabs,
			// which are fetched through rqstResponseInfo.
			new AchievementLevelListRqst (Proxy.userProxy.uid).send();
			userAchievementPanel.show();
			break;
		}
	}
}
