/*
 * Keeps the client's copy of the player's account: currency totals on commonUser, the arena score,
 * owned heroes, skins and decor skins keyed by id, other items grouped by type, and the tool bar
 * slots. Server data enters through update(CommonUpdate), which applies addItemList entries as
 * deltas and itemList entries as absolute values, then arena and level data. Each applied item is
 * dispatched as an event named after its item type, so views such as the currency bar can redraw.
 * Query helpers read these tables, and the constructor builds a map from each hero to its default
 * skin from the skin base data.
 */
using System;
using System.Collections.Generic;

public class UserVo
{
	public bool isNewUser;

	public bool isTestUser;
	public string uid;
	public int nameSetCount;
	public int curHeroId;

	////////////////////////////////////////服务器返回////////////////////////////////////////////
	public protocol.CommonUser commonUser;
	public protocol.CommonArenaUser commonArenaUser;
	public Dictionary<int,protocol.CommonHero> id2CommonHero = new Dictionary<int, protocol.CommonHero>();
	public Dictionary<int,protocol.CommonSkin> id2CommonSkin = new Dictionary<int, protocol.CommonSkin>();
	public Dictionary<int,protocol.CommonDecorSkin> id2CommonDecorSkin = new Dictionary<int, protocol.CommonDecorSkin>();
	/// <summary>
	/// Holds every item type not handled by a switch case in update or updateFinal, with one
	/// CommonItem per id within each type.
	/// </summary>
	public Dictionary<protocol.ITEM_TYPE,List<protocol.CommonItem>> itemType2CommonItems = new Dictionary<protocol.ITEM_TYPE,List<protocol.CommonItem>>();
	/// <summary>
	/// Each entry is a tool id, or 0 for an empty slot; a slot's position is its list index.
	/// </summary>
	public List<int> commonToolGridList;

	/// <summary>
	/// Field initializers run before this body, so heroId2BaseSkinId, though declared near the end
	/// of the class, already exists here. A skin whose Initialize flag is 1 is its hero's default
	/// skin; a second such skin for the same hero makes Dictionary.Add throw.
	/// </summary>
	public UserVo()
	{
		Dictionary<int,HeroSkinBaseVo>.ValueCollection values = BaseData.HeroSkinBaseMap.Values;
		foreach(HeroSkinBaseVo heroSkinBaseVo in values)
		{
			if (heroSkinBaseVo.Initialize == 1) {
				heroId2BaseSkinId.Add (heroSkinBaseVo.HeroId, heroSkinBaseVo.Id);
			}
		}

		isTestUser = true;
	}

	public protocol.CommonHero getCommonHero(int heroId)
	{
		// An unknown id gives null instead of throwing; the two getters below follow the same
		// pattern.
		return id2CommonHero.ContainsKey (heroId)?id2CommonHero [heroId]:null;
	}

	public protocol.CommonSkin getCommonSkin(int skinId)
	{
		return id2CommonSkin.ContainsKey (skinId)?id2CommonSkin [skinId]:null;
	}

	public protocol.CommonDecorSkin getCommonDecorSkin(int skinId)
	{
		return id2CommonDecorSkin.ContainsKey (skinId)?id2CommonDecorSkin [skinId]:null;
	}

	public int getCurSkinId()
	{
		protocol.CommonHero commonHero = getCommonHero (curHeroId);
		// Returns 0 when there is no record for the current hero.
		return commonHero != null?commonHero.SkinId:0;
	}

	/// <summary>
	/// A skin counts as owned when it is bought or still has trial uses and its hero is owned. For
	/// example, IsBuy false with UseNum 2 and the hero present gives true, while UseNum 0 gives
	/// false. The base-data lookup throws if skinId has no HeroSkinBaseMap entry.
	/// </summary>
	public bool isSkinExist(int skinId)
	{
		protocol.CommonSkin commonSkin = getCommonSkin (skinId);
		if (commonSkin == null || (!commonSkin.IsBuy && commonSkin.UseNum <= 0)) {
			return false;
		}
		int heroId = BaseData.HeroSkinBaseMap[skinId].HeroId;
		protocol.CommonHero commonHero = getCommonHero (heroId);
		if (commonHero == null) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// A default skin (Initialize 1) counts as bought only while its hero is owned; any other skin
	/// needs only IsBuy.
	/// </summary>
	public bool isSkinBuy(int skinId)
	{
		protocol.CommonSkin commonSkin = getCommonSkin (skinId);
		if (commonSkin == null || !commonSkin.IsBuy) {
			return false;
		}
		HeroSkinBaseVo heroSkinBaseVo = BaseData.HeroSkinBaseMap [skinId];
		if (heroSkinBaseVo.Initialize == 1) {
			return isHeroBuy (heroSkinBaseVo.HeroId);
		}
		return true;
	}
	public bool isHeroBuy(int heroId)
	{
		protocol.CommonHero commonHero = getCommonHero (heroId);
		return commonHero != null;
	}
	/// <summary>
	/// A skin is equipped when its hero's current SkinId equals it, a decor skin when its stored
	/// IsEquip flag is set, and a tool when its id is in some tool bar slot. Every other type gives
	/// false.
	/// </summary>
	public bool isEquip(protocol.ITEM_TYPE itemType,int itemId)
	{
		bool result = false;
		switch (itemType) {
		case protocol.ITEM_TYPE.SKIN:
			HeroSkinBaseVo heroSkinBaseVo = BaseData.HeroSkinBaseMap [itemId];
			protocol.CommonHero commonHero = getCommonHero (heroSkinBaseVo.HeroId);
			if (commonHero != null && commonHero.SkinId == heroSkinBaseVo.Id) {
				result = true;
			}
			break;
		case protocol.ITEM_TYPE.DECOR_SKIN:
			protocol.CommonDecorSkin commonDecorSkin = Model.userVo.getCommonDecorSkin(itemId);
			if(commonDecorSkin!=null)
			{
				result = commonDecorSkin.IsEquip;
			}
			break;
		case protocol.ITEM_TYPE.TOOL:
			result = commonToolGridList.Contains(itemId);
			break;

		}
		return result;
	}

	public void update(protocol.CommonArenaUser commonArenaUser)
	{
		// A null arena record leaves the current one in place.
		if (commonArenaUser != null)
		{
			this.commonArenaUser = commonArenaUser;
		}
	}

	public void update(List<protocol.CommonSkin> commonSkinList)
	{
		// An entry whose id is already stored replaces the stored object, and a new id is added;
		// the next two overloads follow the same replace-or-add pattern.
		foreach (protocol.CommonSkin item in commonSkinList) {
			if (id2CommonSkin.ContainsKey (item.SkinId)) {
				id2CommonSkin [item.SkinId] = item;
			} else {
				id2CommonSkin.Add (item.SkinId, item);
			}
		}
	}
	
	public void update(List<protocol.CommonHero> commonHeroList)
	{
		foreach (protocol.CommonHero item in commonHeroList) {
			if (id2CommonHero.ContainsKey (item.HeroId)) {
				id2CommonHero [item.HeroId] = item;
			} else {
				id2CommonHero.Add (item.HeroId, item);
			}
		}
	}

	public void update(List<protocol.CommonDecorSkin> commonDecorSkinList)
	{
		foreach (protocol.CommonDecorSkin item in commonDecorSkinList) {
			if (id2CommonDecorSkin.ContainsKey (item.DecorSkinId)) {
				id2CommonDecorSkin [item.DecorSkinId] = item;
			} else {
				id2CommonDecorSkin.Add (item.DecorSkinId, item);
			}
		}
	}

	/// <summary>
	/// Overwrites level and exp, then dispatches an EXP event whose e.data is null.
	/// </summary>
	void update(protocol.CommonUserLevel commonUserLevel)
	{
		if(commonUserLevel!=null)
		{
			commonUser.level = commonUserLevel.level;
			commonUser.exp = commonUserLevel.exp;
			Model.eventManager.dispatchEvent (new GameEventArgs (protocol.ITEM_TYPE.EXP.ToString (), null));
		}
	}

	public void update(protocol.CommonUpdate commonUpdate)
	{
		// The order matters: addItemList deltas come first and itemList absolute values second, so
		// an absolute value wins. For example, coin 100 with a +20 delta and a final value of 150
		// ends at 150.
		if (commonUpdate != null) {
			update (commonUpdate.addItemList);
			updateFinal (commonUpdate.itemList);
			update (commonUpdate.commonArenaUser);
			update (commonUpdate.commonUserLevel);
		}
	}
	
	void update(List<protocol.CommonItem> addCommonItems)
	{
		for (int i = 0; i < addCommonItems.Count; i++) {
			update (addCommonItems [i]);
		}
	}
	/// <summary>
	/// Applies one item as a change. Currencies, exp and arena score add ItemNum to the stored
	/// total, so coin 100 with ItemNum 30 becomes 130.
	/// </summary>
	void update(protocol.CommonItem commonItem)
	{
		protocol.CommonHero commonHero = null;
		protocol.CommonSkin commonSkin = null;
		protocol.CommonDecorSkin commonDecorSkin = null;

		switch (commonItem.ItemType) {
		case protocol.ITEM_TYPE.COIN:
			commonUser.coin += commonItem.ItemNum;
			break;
		case protocol.ITEM_TYPE.GOLD:
			commonUser.gold += commonItem.ItemNum;
			break;
		case protocol.ITEM_TYPE.EXP:
			commonUser.exp += commonItem.ItemNum;
			break;
		case protocol.ITEM_TYPE.DIAM:
			commonUser.diam += commonItem.ItemNum;
			break;
		case protocol.ITEM_TYPE.SPAR:
			commonUser.spar += commonItem.ItemNum;
			break;
		case protocol.ITEM_TYPE.MAX_RANK_SCORE:
			commonArenaUser.MaxRankScore += commonItem.ItemNum;
			break;
		case protocol.ITEM_TYPE.HERO:
			// The hero record is built fresh, with its skin set to the default skin from the
			// constructor's map, and it replaces any existing record for that id.
			commonHero = new protocol.CommonHero();
			commonHero.HeroId = commonItem.ItemId;
			commonHero.SkinId = getBaseSkinId(commonItem.ItemId);
			if (id2CommonHero.ContainsKey (commonHero.HeroId)) {
				id2CommonHero [commonHero.HeroId] = commonHero;
			}
			else
			{
				id2CommonHero.Add(commonHero.HeroId,commonHero);
			}
			break;
		case protocol.ITEM_TYPE.SKIN_TEST:
			commonSkin = getCommonSkin (commonItem.ItemId);
			if (commonSkin != null) {
				// Ext carries the trial use count and is cast to int; an existing skin keeps its
				// IsBuy state.
				commonSkin.UseNum = (int)commonItem.Ext;
			} else {
				commonSkin = new protocol.CommonSkin();
				commonSkin.SkinId = commonItem.ItemId;
				commonSkin.IsBuy = false;
				commonSkin.UseNum = (int)commonItem.Ext;
				id2CommonSkin.Add(commonSkin.SkinId,commonSkin);
			}
			break;
		case protocol.ITEM_TYPE.SKIN:
			commonSkin = getCommonSkin (commonItem.ItemId);
			if (commonSkin != null) {
				// Buying keeps any existing UseNum, and a new record starts with 0 trial uses.
				commonSkin.IsBuy = true;
			} else {
				commonSkin = new protocol.CommonSkin();
				commonSkin.SkinId = commonItem.ItemId;
				commonSkin.IsBuy = true;
				commonSkin.UseNum = 0;
				id2CommonSkin.Add(commonSkin.SkinId,commonSkin);
			}
			break;
		case protocol.ITEM_TYPE.DECOR_SKIN:
			commonDecorSkin = getCommonDecorSkin(commonItem.ItemId);
			if(commonDecorSkin!=null)
			{
				// A nonzero Ext marks an existing decor skin as equipped, but a first grant is
				// stored unequipped whatever Ext holds.
				commonDecorSkin.IsEquip = (commonItem.Ext!=0);
			}
			else
			{
				commonDecorSkin = new protocol.CommonDecorSkin();
				commonDecorSkin.DecorSkinId = commonItem.ItemId;
				commonDecorSkin.IsEquip = false;
				id2CommonDecorSkin.Add(commonItem.ItemId,commonDecorSkin);
			}
			break;
		default:
			updateItem(commonItem);
			break;
		}

		// Dispatched for every item after the state change, so listeners that read the totals back
		// see the new value.
		Model.eventManager.dispatchEvent (new GameEventArgs (commonItem.ItemType.ToString (), commonItem));
	}

	/// <summary>
	/// Adds ItemNum to the stored entry with the same type and id; for example, stored 3 plus
	/// incoming 2 gives 5. With no match it stores the incoming object itself, so later deltas
	/// change that same object.
	/// </summary>
	void updateItem(protocol.CommonItem commonItem)
	{
		if (commonItem == null) {
			return;
		}
		
		protocol.ITEM_TYPE itemType = commonItem.ItemType;
		
		if(!itemType2CommonItems.ContainsKey(itemType))
		{
			itemType2CommonItems.Add(itemType,new List<protocol.CommonItem>{commonItem});
		}
		else
		{
			bool finded = false;
			List<protocol.CommonItem> commonItems = itemType2CommonItems [itemType];
			protocol.CommonItem temp = null;
			foreach(protocol.CommonItem item in commonItems)
			{
				temp = item;
				if(temp.ItemId == commonItem.ItemId)
				{
					temp.ItemNum +=  commonItem.ItemNum;
					finded = true;
					break;
				}
			}
			
			if(!finded)
			{
				commonItems.Add(commonItem);
			}
		}
	}
	public void updateFinal(List<protocol.CommonItem> addCommonItems)
	{
		if (addCommonItems != null) {
			for (int i = 0; i < addCommonItems.Count; i++) {
				updateFinal (addCommonItems [i]);
			}
		}
	}
	/// <summary>
	/// Handles the same cases as update, but sets currencies, exp, arena score and item counts to
	/// ItemNum instead of adding to them. The hero, skin and decor skin handling is the same.
	/// </summary>
	void updateFinal(protocol.CommonItem commonItem)
	{
		protocol.CommonHero commonHero = null;
		protocol.CommonSkin commonSkin = null;
		protocol.CommonDecorSkin commonDecorSkin = null;
		
		switch (commonItem.ItemType) {
		case protocol.ITEM_TYPE.COIN:
			commonUser.coin = commonItem.ItemNum;
			break;
		case protocol.ITEM_TYPE.GOLD:
			commonUser.gold = commonItem.ItemNum;
			break;
		case protocol.ITEM_TYPE.EXP:
			commonUser.exp = commonItem.ItemNum;
			break;
		case protocol.ITEM_TYPE.DIAM:
			commonUser.diam = commonItem.ItemNum;
			break;
		case protocol.ITEM_TYPE.SPAR:
			commonUser.spar = commonItem.ItemNum;
			break;
		case protocol.ITEM_TYPE.MAX_RANK_SCORE:
			commonArenaUser.MaxRankScore = commonItem.ItemNum;
			break;
		case protocol.ITEM_TYPE.HERO:
			commonHero = new protocol.CommonHero();
			commonHero.HeroId = commonItem.ItemId;
			commonHero.SkinId = getBaseSkinId(commonItem.ItemId);
			if (id2CommonHero.ContainsKey (commonHero.HeroId)) {
				id2CommonHero [commonHero.HeroId] = commonHero;
			}
			else
			{
				id2CommonHero.Add(commonHero.HeroId,commonHero);
			}
			break;
		case protocol.ITEM_TYPE.SKIN_TEST:
			commonSkin = getCommonSkin (commonItem.ItemId);
			if (commonSkin != null) {
				commonSkin.UseNum = (int)commonItem.Ext;
			} else {
				commonSkin = new protocol.CommonSkin();
				commonSkin.SkinId = commonItem.ItemId;
				commonSkin.IsBuy = false;
				commonSkin.UseNum = (int)commonItem.Ext;
				id2CommonSkin.Add(commonSkin.SkinId,commonSkin);
			}
			break;
		case protocol.ITEM_TYPE.SKIN:
			commonSkin = getCommonSkin (commonItem.ItemId);
			if (commonSkin != null) {
				commonSkin.IsBuy = true;
			} else {
				commonSkin = new protocol.CommonSkin();
				commonSkin.SkinId = commonItem.ItemId;
				commonSkin.IsBuy = true;
				commonSkin.UseNum = 0;
				id2CommonSkin.Add(commonSkin.SkinId,commonSkin);
			}
			break;
		case protocol.ITEM_TYPE.DECOR_SKIN:
			commonDecorSkin = getCommonDecorSkin(commonItem.ItemId);
			if(commonDecorSkin!=null)
			{
				commonDecorSkin.IsEquip = (commonItem.Ext!=0);
			}
			else
			{
				commonDecorSkin = new protocol.CommonDecorSkin();
				commonDecorSkin.DecorSkinId = commonItem.ItemId;
				commonDecorSkin.IsEquip = false;
				id2CommonDecorSkin.Add(commonItem.ItemId,commonDecorSkin);
			}
			break;
		default:
			updateFinalItem(commonItem);
			break;
		}

		Model.eventManager.dispatchEvent (new GameEventArgs (commonItem.ItemType.ToString (), commonItem));
	}

	/// <summary>
	/// Sets the count on a matching entry, or else stores a copy from getCommonItem, so the stored
	/// entry is not the object that goes out with the event.
	/// </summary>
	void updateFinalItem(protocol.CommonItem commonItem)
	{
		if (commonItem == null) {
			return;
		}
		
		protocol.ITEM_TYPE itemType = commonItem.ItemType;
		
		if(!itemType2CommonItems.ContainsKey(itemType))
		{
			itemType2CommonItems.Add(itemType,new List<protocol.CommonItem>{getCommonItem(commonItem)});
		}
		else
		{
			bool finded = false;
			List<protocol.CommonItem> commonItems = itemType2CommonItems [itemType];
			protocol.CommonItem temp = null;
			foreach(protocol.CommonItem item in commonItems)
			{
				temp = item;
				if(temp.ItemId == commonItem.ItemId)
				{
					temp.ItemNum =  commonItem.ItemNum;
					finded = true;
					break;
				}
			}
			
			if(!finded)
			{
				commonItems.Add(getCommonItem(commonItem));
			}
		}
	}

	/// <summary>
	/// Copies the seven listed fields one by one into a new CommonItem.
	/// </summary>
	protocol.CommonItem getCommonItem(protocol.CommonItem commonItem)
	{
		protocol.CommonItem newCommonItem = new protocol.CommonItem ();
		newCommonItem.ItemType = commonItem.ItemType;
		newCommonItem.ItemId = commonItem.ItemId;
		newCommonItem.ItemNum = commonItem.ItemNum;
		newCommonItem.Ext = commonItem.Ext;
		newCommonItem.BeforeItemType = commonItem.BeforeItemType;
		newCommonItem.BeforeItemId = commonItem.BeforeItemId;
		newCommonItem.BeforeItemNum = commonItem.BeforeItemNum;
		return newCommonItem;
	}

	/// <summary>
	/// Only equipped decor skins are included, and each one's type comes from DecorateSkinBaseMap,
	/// whose lookup throws for an id missing from the base data.
	/// </summary>
	public List<protocol.BattleDecorSkin> getBattleDecorSkins()
	{
		List<protocol.BattleDecorSkin> decorSkins = new List<protocol.BattleDecorSkin> ();
		Dictionary<int,protocol.CommonDecorSkin>.ValueCollection values = id2CommonDecorSkin.Values;
		foreach (protocol.CommonDecorSkin item in values) {
			if(item.IsEquip)
			{
				DecorateSkinBaseVo vo = BaseData.DecorateSkinBaseMap[item.DecorSkinId];
				protocol.BattleDecorSkin decorSkin = new protocol.BattleDecorSkin();
				decorSkin.decorSkinId = item.DecorSkinId;
				decorSkin.decorSkinType = (protocol.DECOR_SKIN_TYPE)vo.Type;
				decorSkins.Add(decorSkin);
			}
		}
		return decorSkins;
	}

	/// <summary>
	/// Returns the first slot holding toolId, or -1 if no slot holds it.
	/// </summary>
	public int getToolBarIndex(int toolId)
	{
		for (int i = 0; i < commonToolGridList.Count;i++) {
			if(commonToolGridList[i]==toolId)
			{
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// Returns the first slot holding 0. When every slot is filled it also returns 0, the same
	/// result as when slot 0 is the empty one.
	/// </summary>
	public int getEmptyToolBarIndex()
	{
		for (int i = 0; i < commonToolGridList.Count;i++) {
			if(commonToolGridList[i]==0)
			{
				return i;
			}
		}
		return 0;
	}

	private Dictionary<int,int> heroId2BaseSkinId = new Dictionary<int, int> ();
	/// <summary>
	/// Throws KeyNotFoundException for a hero that has no default skin in the base data.
	/// </summary>
	public int getBaseSkinId(int heroId)
	{
		return heroId2BaseSkinId [heroId];
	}

	public int getItemValue(protocol.CommonItem commonItem)
	{
		return getItemValue (commonItem.ItemType, commonItem.ItemId);
	}

	public int getItemValue(protocol.ITEM_TYPE itemType)
	{
		// Passes id 0, which matters only for types outside the currency cases.
		return getItemValue (itemType,0);
	}

	/// <summary>
	/// Currency types read commonUser or the arena record and ignore the id. Other types search
	/// itemType2CommonItems for the id and give 0 when the type or the id is absent.
	/// </summary>
	public int getItemValue(protocol.ITEM_TYPE itemType, int itemId)
	{
		int value = 0;
		switch (itemType) {
		case protocol.ITEM_TYPE.COIN:
			value = commonUser.coin;
			break;
		case protocol.ITEM_TYPE.GOLD:
			value = commonUser.gold;
			break;
		case protocol.ITEM_TYPE.EXP:
			value = commonUser.exp;
			break;
		case protocol.ITEM_TYPE.SPAR:
			value = commonUser.spar;
			break;
		case protocol.ITEM_TYPE.DIAM:
			value = commonUser.diam;
			break;
		case protocol.ITEM_TYPE.MAX_RANK_SCORE:
			value = commonArenaUser.MaxRankScore;
			break;
		default:
			List<protocol.CommonItem> commonItems = itemType2CommonItems.ContainsKey(itemType)?itemType2CommonItems[itemType]:new List<protocol.CommonItem>();
			foreach(protocol.CommonItem item in commonItems)
			{
				if(item.ItemId == itemId)
				{
					value = item.ItemNum;
					break;
				}
			}
			break;
		}
		return value;
	}
}
