/*
 * Holds the state of the player profile screen and feeds server responses into it. show(uid)
 * clears the cached base, battle and season responses, requests data for the selected tab, and
 * opens the view after a short delay. Each handler registered in init either caches its payload or
 * updates Model.userVo, then redraws a panel only if that panel is active in the hierarchy.
 * Several handlers rely on fields set before the request was sent: changedName, selectedHead,
 * selectedHeadBg and selectedRecordId. The class also provides helpers for item names, icon sprite
 * names, cost checks and name validation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using protocol;
using System.Text.RegularExpressions;

public class UserProxy : UIProxy<UserView> {
	
	/// <summary>
	/// The chosen tab decides which request rqstResponseInfo sends and which panel UserView shows.
	/// </summary>
	public UserTabEnum selectedTab;
	public UserHeadBgTabEnum selectedHeadBgTab;
	
	public UserInfoBaseResponse userInfoBaseResponse;//玩家基础信息
	public UserInfoBattleResponse userInfoBattleResponse;//玩家历史战绩
	public SeasonInfoResponse userInfoSeasonResponse;//玩家赛季信息
	public string uid;//玩家id

	public long selectedRecordId;//选中的对战记录的id
	/// <summary>
	/// Holds battle records fetched so far, keyed by the record id that was selected when each one
	/// was requested. resetResponse clears it.
	/// </summary>
	public Dictionary<long,BattleRecord> id2BattleRecord = new Dictionary<long, BattleRecord>();//对战记录缓存

	public long selectedHead;//选中头像

	public int selectedHeadBg;//选中头像背景

	public string changedName;//改名用

	public bool showHead;
	public bool showNull;

	public int achievementCount;
	/// <summary>
	/// Starts at 1, the same lower bound that setTheAchievementLevelIdValue applies.
	/// </summary>
	public int achievementLevelId = 1;//当前成就可领取值次数的最高等级id
	public int achievementRank;
	public int achievementPlayerLevel;

	/// <summary>
	/// A fixed lookup from each of the six decoration skin types to one skin id.
	/// </summary>
	public Dictionary<DECOR_SKIN_TYPE,int> defaultType2DecorSkinId = new Dictionary<DECOR_SKIN_TYPE, int> {
		{DECOR_SKIN_TYPE.NAME_BOX,1},
		{DECOR_SKIN_TYPE.LEVEL_FLAG,6},
		{DECOR_SKIN_TYPE.FOREGROUND,11},
		{DECOR_SKIN_TYPE.BACKGROUND,16},
		{DECOR_SKIN_TYPE.BUBBLE,21},
		{DECOR_SKIN_TYPE.PHANTOM,27}
	};

	/**
	 * 显示玩家信息界面
	 */
	public void show(string uid){
		// Order matters here. uid must be set and the caches cleared before rqstResponseInfo runs,
		// so the data tab's base info is requested fresh for this player.
		this.uid = uid;
		resetResponse();
		selectedTab = UserTabEnum.data;
		Proxy.userProxy.rqstResponseInfo();
		// The view opens 0.3 seconds later through a coroutine on View.main, after the request has
		// already been sent.
		View.main.StartCoroutine (delayShow());
	}

	IEnumerator delayShow(){
		yield return new UnityEngine.WaitForSeconds(0.3f);
		show();
	}

	protected override void init () {
		base.init();
		// Registers one listener per server message. Each handler below reads its response from
		// the Message carried in e.data.
		MsgManager.Instance.addEventListener(MSG.NameSet, new GluffyEvent(onNameSet));
		MsgManager.Instance.addEventListener(MSG.HeadImageChange, new GluffyEvent(onHeadImageChange));
		MsgManager.Instance.addEventListener(MSG.HeadBoxChange, new GluffyEvent(onHeadBoxChange));
		MsgManager.Instance.addEventListener(MSG.ExchangeCode, new GluffyEvent(onExchangeCode));
		MsgManager.Instance.addEventListener(MSG.UserInfoBase, new GluffyEvent(onUserInfoBase));
		MsgManager.Instance.addEventListener(MSG.UserInfoBattle, new GluffyEvent(onUserInfoBattle));
		MsgManager.Instance.addEventListener(MSG.UserInfoBattleRecord, new GluffyEvent(onUserInfoBattleRecord));
		MsgManager.Instance.addEventListener(MSG.SeasonInfo,new GluffyEvent(onSeasonInfo));
		MsgManager.Instance.addEventListener(MSG.ItemNumList, new GluffyEvent(onItemNumList));
		MsgManager.Instance.addEventListener(MSG.ItemNum,new GluffyEvent(onItemNum));
		MsgManager.Instance.addEventListener(MSG.HeadImageBuy, new GluffyEvent(onHeadImageBuy));
		MsgManager.Instance.addEventListener(MSG.SkinEquip, new GluffyEvent(onSkinEquip));
		MsgManager.Instance.addEventListener (MSG.AchievementLevelList, new GluffyEvent(onAchievementLevelList));
	}

	void onAchievementLevelList(GameEventArgs e)
	{
		AchievementLevelListResponse response = (e.data as Message).response.achievementLevelListResponse;
		Model.achievement2Vo.updataAchievement (response.commonAchievement);
		Model.achievement2Vo.updataAchievementLevel (response.commonAchievementLevel);
		achievementPlayerLevel = response.playerLevel;
		achievementCount = response.count;
		achievementRank = response.rank;

		// Checks whether any level has rewardState 1. If so, the shared list is sorted in place by
		// ascending achievementLevelId so that FindLast returns the highest such id. Example:
		// state 1 at ids 3 and 7 gives 7, which is stored as 8.
		if (Model.achievement2Vo.commonAchievementLevelList.Find (delegate(CommonAchievementLevel x)
			{
				return x.rewardState == 1;
			}) != null) 
		{
			Model.achievement2Vo.commonAchievementLevelList.Sort (delegate(CommonAchievementLevel x, CommonAchievementLevel y) 
				{
					return x.achievementLevelId.CompareTo (y.achievementLevelId);
				});
			setTheAchievementLevelIdValue(Model.achievement2Vo.commonAchievementLevelList.FindLast (delegate (CommonAchievementLevel x) {
					return x.rewardState == 1;
				}).achievementLevelId);
		}else
		{
			// When no level has rewardState 1, 0 is passed, and the setter maps it to 1.
			setTheAchievementLevelIdValue (0);
		}
		if (view.userAchievementPanel.gameObject.activeInHierarchy) 
		{
			view.userAchievementPanel.redraw ();
		}
	}

	void setTheAchievementLevelIdValue (int levelId)
	{
		// Stores the level after the given id, kept between 1 and 14. Example: 0 or less gives 1,
		// 5 gives 6, 13 gives 14, and 14 or more stays 14.
		achievementLevelId = levelId >= 14 ? 14 : (levelId <= 0 ? 1 : (levelId+1));
	}

	void onNameSet(GameEventArgs e){
		NameSetResponse response = (e.data as Message).response.nameSetResponse;
		Model.userVo.update(response.commonUpdate);
		Proxy.textTipProxy.addText("改名成功!");
		// The server update is applied first, then the name is overwritten with changedName.
		// changedName must be set before the rename request is sent. The cached profile response
		// is updated as well when one exists.
		Model.userVo.commonUser.name = changedName;
		Model.userVo.nameSetCount++;
		if (userInfoBaseResponse != null)
		{
			userInfoBaseResponse.name = changedName;
		}
		if(view.userDataPanel.gameObject.activeInHierarchy){
			view.userDataPanel.redrawUserItem();
			view.userDataPanel.redrawShowItem();
		}
	}

	void onHeadImageChange(GameEventArgs e){
		// The new head comes from selectedHead, not from the message, so selectedHead must be set
		// before the change request is sent.
		Model.userVo.commonUser.headImage = selectedHead;
		userInfoBaseResponse.headImage = selectedHead;
		if(view.userDataPanel.gameObject.activeInHierarchy){
			view.userDataPanel.redrawUserItem();
		}
		if(view.userDataPanel.userHeadPanel.gameObject.activeInHierarchy){
			view.userDataPanel.userHeadPanel.redraw();
		}
		// Clears the cached texture for Model.ptid and broadcasts HeadChange so listeners of that
		// event can refresh the head.
		View.ui.clearTexture(Model.ptid);
		Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.HeadChange,null));
	}

	void onHeadBoxChange(GameEventArgs e){
		// Follows the same pattern as onHeadImageChange, using selectedHeadBg for the head box.
		Model.userVo.commonUser.headBoxId = selectedHeadBg;
		userInfoBaseResponse.headBoxId = selectedHeadBg;
		if(view.userDataPanel.gameObject.activeInHierarchy){
			view.userDataPanel.redrawUserItem();
		}
		if(view.userDataPanel.userHeadBgPanel.gameObject.activeInHierarchy){
			view.userDataPanel.userHeadBgPanel.redraw();
		}
		Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.HeadChange,null));
	}

	void onExchangeCode(GameEventArgs e){
		ExchangeCodeResponse response = (e.data as Message).response.exchangeCodeResponse;
		Model.userVo.update(response.commonUpdate);
		// Rewards from the redeemed code are applied to the model first, then shown in the reward
		// tip.
		Proxy.rewardTipProxy.updateReward(response.commonUpdate);
		Proxy.rewardTipProxy.show();
		if(view.userDataPanel.gameObject.activeInHierarchy){
			view.userDataPanel.redraw();
		}
	}

	void onUserInfoBase(GameEventArgs e){
		UserInfoBaseResponse response = (e.data as Message).response.userInfoBaseResponse;
		// Caches the response so rqstResponseInfo will not request it again until resetResponse
		// runs.
		userInfoBaseResponse = response;
		if(view.userDataPanel.gameObject.activeInHierarchy){
			view.userDataPanel.redraw();
		}
	}

	void onUserInfoBattle(GameEventArgs e){
		UserInfoBattleResponse response = (e.data as Message).response.userInfoBattleResponse;
		userInfoBattleResponse = response;
		if(view.userScorePanel.gameObject.activeInHierarchy){
			view.userScorePanel.redraw();
		}
	}

	void onSeasonInfo(GameEventArgs e){
		SeasonInfoResponse response = (e.data as Message).response.seasonInfoResponse;
		userInfoSeasonResponse = response;
		if(view.userSeasonPanel.gameObject.activeInHierarchy){
			view.userSeasonPanel.redraw();
		}
	}

	void onUserInfoBattleRecord(GameEventArgs e){
		UserInfoBattleRecordResponse response = (e.data as Message).response.userInfoBattleRecordResponse;
		// The response is stored under selectedRecordId, the id set when the request went out, not
		// an id read from the response. An existing entry is replaced.
		if(!id2BattleRecord.ContainsKey(selectedRecordId)){
			id2BattleRecord.Add(selectedRecordId,response.battleRecord);
		}else{
			id2BattleRecord[selectedRecordId] = response.battleRecord;
		}
		// The battle result opens only while the score panel is visible, and it is opened for the
		// profile owner's uid.
		if(view.userScorePanel.gameObject.activeInHierarchy){
			BattleRecord battleRecord = getBattleRecord();
			if(battleRecord != null){
				AppDelegate.createBattleResult(battleRecord,false,uid);
			}
		}
	}

	void onItemNumList(GameEventArgs e){
		ItemNumListResponse response = (e.data as Message).response.itemNumListResponse;
		Model.userVo.updateFinal(response.itemList);
		// Reads back the last ItemNumList request from NetManager to learn which item type was
		// asked for. Only a head image list redraws the head panel.
		ItemNumListRequest rqstItemNumList = NetManager.Instance.getRqstMessage(MSG.ItemNumList).request.itemNumListRequest;
		if(rqstItemNumList.ItemType == ITEM_TYPE.HEAD_IMAGE && view.userDataPanel.userHeadPanel.gameObject.activeInHierarchy){
			view.userDataPanel.userHeadPanel.redraw();
		}
	}

	void onItemNum(GameEventArgs e){
		ItemNumResponse response = (e.data as Message).response.itemNumResponse;
		// Wraps the single item in a list so it goes through the same updateFinal path as
		// onItemNumList.
		Model.userVo.updateFinal(new List<CommonItem>{response.item});
	}

	void onHeadImageBuy(GameEventArgs e){
		HeadImageBuyResponse response = (e.data as Message).response.headImageBuyResponse;
		Model.userVo.update(response.commonUpdate);
		if(view.userDataPanel.userHeadPanel.gameObject.activeInHierarchy){
			view.userDataPanel.userHeadPanel.redraw();
		}
	}

	void onSkinEquip(GameEventArgs e){
		SkinEquipResponse response = (e.data as Message).response.skinEquipResponse;
		Model.userVo.update(response.heroListUpdate);
	}

	public void resetResponse(){
		// Clearing these makes rqstResponseInfo and rqstRecordInfo fetch fresh data the next time
		// they are used.
		userInfoBaseResponse = null;
		userInfoBattleResponse = null;
		userInfoSeasonResponse = null;
		id2BattleRecord.Clear();
	}

	public BattleRecord getBattleRecord(){
		// Returns null when the selected record has not arrived yet.
		return id2BattleRecord.ContainsKey(selectedRecordId) ? id2BattleRecord[selectedRecordId] : null;
	}

	public void rqstRecordInfo(){
		// Sends a request only when the record is not already cached.
		if(!id2BattleRecord.ContainsKey(selectedRecordId)){
			new UserInfoBattleRecordRqst(selectedRecordId,uid).send();
		}
	}

	/**
 	* 请求信息
 	*/
	public void rqstResponseInfo(){
		// Each case sends only if that tab's response is still null. The set and achievement tabs
		// have no case, so nothing is sent for them here.
		switch(selectedTab){
		case UserTabEnum.data:
			if(userInfoBaseResponse == null){
				new UserInfoBaseRqst(uid).send();
			}
			break;
		case UserTabEnum.score:
			if(userInfoBattleResponse == null){
				new UserInfoBattleRqst(uid).send();
			}
			break;
		case UserTabEnum.season:
			if(userInfoSeasonResponse == null){
				new SeasonInfoRqst(uid).send();
			}
			break;
		}
	}

	/**
	 * 花费查询 道具够不够
	 */
	public bool costItemEnough(ITEM_TYPE itemType,int costCount,bool showTip = true){
		// Runs the same check with item id 0.
		return costItemEnough(itemType,0,costCount,showTip);
	}

	public bool costItemEnough(ITEM_TYPE itemType,int itemId,int costCount,bool showTip = true){
		int curCount = Model.userVo.getItemValue(itemType,itemId);
		// Owning exactly costCount is enough. With 50 owned, a cost of 50 returns true and a cost
		// of 51 returns false, showing a tip that names the item unless showTip is false.
		if(curCount < costCount){
			if(showTip){
				Proxy.textTipProxy.addText(string.Format("{0}不足！", getItemName(itemType, itemId)));
			}
			return false;
		}
		return true;
	}

	/**
	 * 道具名称
	 */
	public string getItemName(CommonItem commonItem){
		return getItemName(commonItem.ItemType,commonItem.ItemId);
	}

	/**
	 * 道具名称
	 */
	public string getItemName(ITEM_TYPE itemType){
		return getItemName(itemType,0);
	}

	/**
	 * 道具名称
	 */
	public string getItemName(ITEM_TYPE itemType,int itemId){
		// Types without a case, and ids missing from the base data maps, keep this default name.
		string name = "无";
		switch(itemType){
		case ITEM_TYPE.COIN:
			name = "银币";
			break;
		case ITEM_TYPE.GOLD:
			name = "金币";
			break;
		case ITEM_TYPE.EXP:
			name = "经验";
			break;
		case ITEM_TYPE.SPAR:
			name = "晶石";
			break;
		case ITEM_TYPE.HERO:
			// Hero, skin, decoration and tool names come from the BaseData maps by itemId. SKIN
			// and SKIN_TEST share the skin map.
			HeroBaseVo heroBaseVo = BaseData.HeroBaseMap.ContainsKey(itemId) ? BaseData.HeroBaseMap[itemId] : null;
			if(heroBaseVo != null){
				name = heroBaseVo.Name;
			}
			break;
		case ITEM_TYPE.SKIN:
		case ITEM_TYPE.SKIN_TEST:
			HeroSkinBaseVo heroSkinBaseVo = BaseData.HeroSkinBaseMap.ContainsKey(itemId) ? BaseData.HeroSkinBaseMap[itemId] : null;
			if(heroSkinBaseVo != null){
				name = heroSkinBaseVo.Name;
			}
			break;
		case ITEM_TYPE.DECOR_SKIN:
			DecorateSkinBaseVo decorateSkinBaseVo = BaseData.DecorateSkinBaseMap.ContainsKey(itemId) ? BaseData.DecorateSkinBaseMap[itemId] : null;
			if(decorateSkinBaseVo != null){
				name = decorateSkinBaseVo.Name;
			}
			break;
		case ITEM_TYPE.TOOL:
			ToolBaseVo toolBaseVo = BaseData.ToolBaseMap.ContainsKey(itemId) ? BaseData.ToolBaseMap[itemId] : null;
			if(toolBaseVo != null){
				name = toolBaseVo.Name;
			}
			break;
		case ITEM_TYPE.DIAM:
			name = "钻石";
			break;
		case ITEM_TYPE.GIFT:
			name = "礼包";
			break;
		case ITEM_TYPE.SUIPIAN:
			name = "碎片";
			break;
		case ITEM_TYPE.ITEM:
			name = "勋章";
			break;
		case ITEM_TYPE.MAX_RANK_SCORE:
			name = "段位";
			break;
		case ITEM_TYPE.HEAD_IMAGE:
			name = "头像";
			break;
		case ITEM_TYPE.HEAD_BOX_ID:
			name = "头像框";
			break;
		case ITEM_TYPE.MONTH_CARD:
			name = "月卡";
			break;
		}
		return name;
	}

	/**
	 * 道具的Icon名字
	 */
	public string getItemIcon(CommonItem commonItem){
		return getItemIcon(commonItem.ItemType,commonItem.ItemId);
	}

	/**
	 * 道具的Icon名字
	 */
	public string getItemIcon(ITEM_TYPE itemType){
		return getItemIcon(itemType,0);
	}

	/**
	 * 道具的Icon名字
	 */
	public string getItemIcon(ITEM_TYPE itemType, int itemId)
	{
		// Types without a case, such as GIFT and MAX_RANK_SCORE, keep this default sprite name.
		string iconName = "locked";
		switch(itemType){
		case ITEM_TYPE.COIN:
		case ITEM_TYPE.GOLD:
		case ITEM_TYPE.EXP:
		case ITEM_TYPE.SPAR:
		case ITEM_TYPE.DIAM:
			// These five types use the numeric enum value, not the item id, so itemId is ignored
			// for them.
			iconName = string.Format("s_{0}",(int)itemType);
			break;
		case ITEM_TYPE.SKIN:
		case ITEM_TYPE.SKIN_TEST:
			iconName = string.Format("skin_{0}",itemId);
			break;
		case ITEM_TYPE.DECOR_SKIN:
			iconName = string.Format("deco_{0}",itemId);
			break;
		case ITEM_TYPE.TOOL:
			iconName = string.Format("p_{0}",itemId);
			break;
		case ITEM_TYPE.ITEM:
			// ITEM sprite names include both the numeric enum value and the item id.
			iconName = string.Format("s_{0}_{1}",(int)itemType,itemId);
			break;
		case ITEM_TYPE.HERO:
			// Heroes use the sprite of their base skin, looked up through Model.userVo.
			iconName = string.Format("skin_{0}",Model.userVo.getBaseSkinId(itemId));
			break;
		case ITEM_TYPE.HEAD_IMAGE:
			// Ids below 1000 map to hero sprites. Ids of 1000 and above drop the offset. Example:
			// 42 gives hero_42 and 1005 gives head_5.
			if(itemId<1000)
			{
				iconName = string.Format("hero_{0}", itemId);

			}else
			{
				iconName = string.Format("head_{0}", itemId-1000);
			}
			break;
			
		case ITEM_TYPE.HEAD_BOX_ID:
			iconName = string.Format("headbg_{0}",itemId);
			break;
		case ITEM_TYPE.SUIPIAN:
			iconName = string.Format("chip_{0}",itemId);
			break;
		case ITEM_TYPE.MONTH_CARD:
			iconName = string.Format("m_21");
			break;
		}
		return iconName;
	}
	
	/**
	 * 装饰Icon名字
	 */
	public string getUserDecorateIcon(int decorateSkinId){
		return string.Format("userDecorate_{0}",decorateSkinId);
	}
	
	/**
	 * 判断是不是符合长度的名字
	 */
	public bool isNameLegal(string strName){
		bool containStr = false;
		// Passes as soon as one character is a CJK ideograph in the U+4E00 to U+9FA5 range, an
		// ASCII letter or a digit. Length is not checked. An empty string fails and shows the tip.
		foreach(char c in strName)
		{
			if(Regex.IsMatch(c.ToString(), "^[\\u4e00-\\u9fa5a-zA-Z0-9]$"))
			{
				containStr = true;
				break;
			}
		}
		if(!containStr){
			Proxy.textTipProxy.addText("至少一个汉字或者英文或者数字!");
			return false;
		}
		return true;
	}
}
