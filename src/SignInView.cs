/*
 * Runs a daily sign-in panel. SignInProxy listens for the sign list and sign reward messages,
 * keeps the server's day reward list and a day count saved in PlayerPrefs, and asks SignInView to
 * redraw after each message. A redraw first works out the day count from the reward states, then
 * rebuilds the grid data that a DataGroup renders through SignInItem, then sets up the claim
 * button. Clicking claim sets the current day's entry to state 1 locally before sending the reward
 * request.
 */
using System;
using System.Collections.Generic;
using protocol;
using UnityEngine;

public class SignInItem : BaseItemRender {
	public GameObject Mask;
	public GameObject Get;
	public GameObject rewardGet;
	public UISprite bg;
	public UISprite heroBoxSprite;
	public UISprite moneySprite;
	public UISprite experience;
	public UILabel dayLabel;
	public UILabel rewardLabel;
	public UILabel moneyLabel;

	private bool isInit = false;

	/// <summary>
	/// Guarded so the name binding runs once, whichever of Awake or updateData reaches it first.
	/// </summary>
	private void init() {
		if (isInit) {
			return;
		}
		isInit = true;
		Utils.setUiItemWithSameName (this, new string[]{"bg", "rewardGet", "Mask", "Get","dayLabel","rewardLabel"}, string.Empty);
		Utils.setUiItemWithSameName (this, new string[]{"experience", "heroBoxSprite","moneyLabel","moneySprite"}, "rewardItem");

	}

	// Use this for initialization
	private void Awake () {
		init ();
	}

	public override void updateData(object data){
		base.updateData (data);
		init ();
		SignInItemVo signInItemVo = data as SignInItemVo;
		// A null slot, or data of another type, hides the slot.
		if (signInItemVo == null) {
			this.gameObject.SetActive (false);
			return;
		}
		this.gameObject.SetActive (true);

		dayLabel.text = $"第{signInItemVo.id}天";
		// Mask and Get show for a state 1 day other than DayCount, and rewardGet shows when that
		// day is DayCount. With DayCount 3, a state 1 day 2 gets Mask and Get, and a state 1 day 3
		// gets rewardGet.
		Mask.SetActive (signInItemVo.state == 1 && signInItemVo.id != Proxy.signInProxy.DayCount);
		Get.SetActive (signInItemVo.state == 1 && signInItemVo.id != Proxy.signInProxy.DayCount);
		rewardGet.SetActive(signInItemVo.id == Proxy.signInProxy.DayCount && signInItemVo.state ==1);
		// The DayCount day is always gold. Otherwise day 7 uses "boxBg" and every other day uses
		// "BoxBgBlue".
		bg.spriteName = signInItemVo.id == 7 ? (signInItemVo.id == Proxy.signInProxy.DayCount ? "BoxBgGold":"boxBg") : (signInItemVo.id == Proxy.signInProxy.DayCount ? "BoxBgGold"  :"BoxBgBlue");
		experience.gameObject.SetActive (signInItemVo.exp);
		moneySprite.spriteName = signInItemVo.icon;
		moneySprite.width = 66;
		moneySprite.height = 66;
		rewardLabel.text = signInItemVo.itemName;

		heroBoxSprite.gameObject.SetActive(signInItemVo.commonItem.ItemType==ITEM_TYPE.HERO||signInItemVo.commonItem.ItemType==ITEM_TYPE.SKIN);



		// Outline colours follow the same three-way choice as the background sprite.
		dayLabel.effectColor = signInItemVo.id == 7 ? (signInItemVo.id == Proxy.signInProxy.DayCount ? Utils.hexToColor("d47e00"):Utils.hexToColor("a70eff")) : (signInItemVo.id == Proxy.signInProxy.DayCount ? Utils.hexToColor("d47e00")  :Utils.hexToColor("0787ed"));
		rewardLabel.effectColor = signInItemVo.id == 7 ? (signInItemVo.id == Proxy.signInProxy.DayCount ? Utils.hexToColor("d47e00"):Utils.hexToColor("a70eff")) : (signInItemVo.id == Proxy.signInProxy.DayCount ? Utils.hexToColor("d47e00")  :Utils.hexToColor("0787ed"));

		// Hero and skin rewards keep the bare item name. Other rewards get the count appended, so
		// a "Coin" reward with Num 100 reads "CoinX100".
		if (signInItemVo.commonItem.ItemType == ITEM_TYPE.HERO || signInItemVo.commonItem.ItemType == ITEM_TYPE.SKIN) {
			moneyLabel.gameObject.SetActive(false);
		}
		else {
			moneyLabel.text=string.Empty;
			rewardLabel.text =$"{signInItemVo.itemName}X{signInItemVo.Num}";
		}
	}
}

public class SignInProxy : UIProxy<SignInView> {
	/// <summary>
	/// Day index starting at 1. Callers read the list at DayCount-1, and 0 means no day is
	/// selected.
	/// </summary>
	public int DayCount;

	public void setDayCount(int i){
		// Saved under the "DayCount" key, which init reads back with a default of 0.
		PlayerPrefs.SetInt ("DayCount", i);
		DayCount = i;
	}
	public List<CommonDayReward> commonDayRewardList = new List<CommonDayReward>();


	protected override void init () {
		base.init ();
		MsgManager.Instance.addEventListener(MSG.SignList, onSignInListGet, 0);
		MsgManager.Instance.addEventListener(MSG.SignReward, onSignInRewardGet, 0);
		DayCount = PlayerPrefs.GetInt ("DayCount", 0);
	}

	void onSignInRewardGet(GameEventArgs e) {
		SignRewardResponse rsp = (e.data as Message).response.signRewardResponse;
		// User data is updated first. The reward tip appears only when the update lists added
		// items.
		Model.userVo.update(rsp.commonUpdate);
		if (rsp.commonUpdate!=null && rsp.commonUpdate.addItemList!=null&&rsp.commonUpdate.addItemList.Count>0) {
				Proxy.rewardTipProxy.updateReward(rsp.commonUpdate);
				Proxy.rewardTipProxy.show ();
		}
		View.signInView.redraw ();
	}



	void onSignInListGet(GameEventArgs e) {
		commonDayRewardList.Clear ();
		SignListResponse rsp = (e.data as Message).response.signListResponse;
		// The stored reference is swapped for the response's list, so the Clear above only empties
		// the previous list object.
		commonDayRewardList = rsp.signRewardList;

		View.signInView.redraw ();
	}
}
public class SignInView : UIBaseView
{
	public GameObject closeBtn;
	public GameObject btnGet;
	public DataGroup signInGrid;

	public UISprite  getSprite;
	public UILabel   getLabel;
    public List<SignInItemVo> signInItemList = new List<SignInItemVo>();
    // Use this for initialization
    void Awake()
	{
		Utils.setUiItemWithSameName (this, new string[]{"closeBtn", "btnGet","signInGrid"}, string.Empty);
		Utils.setUiItemWithSameName (this, new string[]{"getSprite","getLabel"}, "btnGet");
		UIEventListener.Get(closeBtn).onClick = onClickClose;
		UIEventListener.Get(btnGet).onClick = onClickGet;
		signInGrid.init(signInItemList, typeof(SignInItem));
	}

	void onClickGet(GameObject go) {
		// Requires DayCount between 1 and the list size, or the index is out of range.
		if (Proxy.signInProxy.commonDayRewardList[Proxy.signInProxy.DayCount-1]!=null) {
			Proxy.signInProxy.commonDayRewardList [Proxy.signInProxy.DayCount - 1].state = 1;
		}
		new BaseRqst (MSG.SignReward).send();
	}

	void onClickClose(GameObject go) {
		proxy.hide ();
	}
	public override void show(){
		base.show ();

	}
	public void redraw(){
		// The day count is settled first so the grid and the button both read the updated value.
		VerificationTheDay ();
		redrawSignInGrid ();
		redrawBtnGet ();
	}

	private void VerificationTheDay() {
		if (Proxy.signInProxy.commonDayRewardList.Count ==0) {
			return;
		}
		// The day count changes only when no entry is at state 0. If no entry is at -1 either, it
		// becomes 7. Otherwise it is the day before the first -1 entry, so a first -1 on day 4
		// gives 3.
		if (Proxy.signInProxy.commonDayRewardList.Find(x=>x.state ==0) == null) {
			if (Proxy.signInProxy.commonDayRewardList.Find(x=> x.state ==-1) == null) {
				Proxy.signInProxy.setDayCount (7);
			} else {
				Proxy.signInProxy.setDayCount (Proxy.signInProxy.commonDayRewardList.Find(x=>x.state ==-1).day-1 );
			}
		} 
	}

	private void redrawBtnGet() {
		// The button is hidden when the list has fewer entries than DayCount.
		if (Proxy.signInProxy.commonDayRewardList == null || Proxy.signInProxy.commonDayRewardList.Count < Proxy.signInProxy.DayCount) {
			btnGet.SetActive (false);
			return;
		}
		btnGet.SetActive (true);

		// The button is clickable only when the current day's entry is at state 0. With DayCount
		// 0, or any other state, it is greyed out and its collider is disabled.
		if (Proxy.signInProxy.DayCount!=0&&Proxy.signInProxy.commonDayRewardList [Proxy.signInProxy.DayCount - 1].state == 0) {
			btnGet.GetComponent<BoxCollider> ().enabled = true;
			getSprite.spriteName = "btnYellow";
			getLabel.text = "领取奖励";
			getLabel.color = Utils.hexToColor("974e00");
		} else {
			btnGet.GetComponent<BoxCollider>().enabled = false;
			getSprite.spriteName = "btnGray";
			getLabel.text = "已领取";
			getLabel.color = Utils.hexToColor("767474");
		}
	}

	void redrawSignInGrid() {
		if (Proxy.signInProxy.commonDayRewardList == null) {
			return;
		}
		// This is the same list instance handed to signInGrid.init in Awake. It is refilled in
		// place and then flushData redraws the grid.
		signInItemList.Clear();
		for (int i = 0; i < Proxy.signInProxy.commonDayRewardList.Count; i++) {
			signInItemList.Add(new SignInItemVo(Proxy.signInProxy.commonDayRewardList[i]));
		}
		signInGrid.flushData();
	}
}
