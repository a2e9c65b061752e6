/*
 * Rank screen. On first Awake it binds its panels and gives the title group tabList to render as
 * RanKTitleItem cells. show optionally resets the rank proxy once, then redraws the tabs and opens
 * the rank list panel with the currency bar. redraw rebuilds the ten tab entries and flushes the
 * group so each item re-reads the selection in Proxy.rankProxy.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class RankView : ModuleBaseView
{
	public RankPanel rankPanel;
	public RankInfoPanel rankInfoPanel;

	public GameObject btnBack;

	public UITable titleGroup;


	public List<RankTitleItemVo> tabList = new List<RankTitleItemVo>();

	private bool showBtnRank = false;
	private bool showBtnRankBattle = false;
	private bool isInit = false;
	private void init()
	{
		if (isInit) {
			return;
		}
		isInit = true;
		Utils.setUiItemWithSameName (this,new string[]{
			"btnBack",
			"titleGroup"
		});
		Utils.addUIItemComponent(this,new string[]{
			"rankPanel",
			"rankInfoPanel"
		});
		// The group is handed tabList here, and redrawRankTab refills this same list in place
		// before calling flushData.
		titleGroup.GetComponent<DataGroup> ().init (tabList, typeof(RanKTitleItem));
		UIEventListener.Get(btnBack).onClick = onClickBack;
	}
	private void onClickBack(GameObject go)
	{
		Proxy.rankProxy.hide ();
		Model.rankVo.commonArenRankList.Clear ();
	}

    // Use this for initialization
    void Awake() {
		init();
	}
	public override void show()
	{
		// isUser works as a one-shot flag: it is cleared before ResetRankView so the reset applies
		// to a single show.
		if (Proxy.rankProxy.isUser) {
			Proxy.rankProxy.isUser = false;
			Proxy.rankProxy.ResetRankView ();
		}
		base.show ();
		redraw();
		rankInfoPanel.hide ();
		rankPanel.show ();
		Proxy.userMoneyProxy.show ();
	}
	public override void hide()
	{
		base.hide ();
		Proxy.userMoneyProxy.hide ();
	}
	public void redraw()
	{
		redrawRankTab();
	}
	void redrawRankTab()
	{
		tabList.Clear();
		// Entries use ids 1 to 10 in order; entries 2, 3 and 4 get second arguments 3, 2 and 2,
		// and the rest repeat their own id.
		for (int i = 1; i <=10; i++) {
			if (i == 2) {
				tabList.Add (new RankTitleItemVo (2, 3));
			} else if (i == 3) {
				tabList.Add (new RankTitleItemVo (3, 2));
			} else if (i == 4) {
				tabList.Add (new RankTitleItemVo (4 , 2));
			}else {
				tabList.Add(new RankTitleItemVo(i,i));
			}
		}
		titleGroup.GetComponent<DataGroup>().flushData();
	}
	public void OnClickMaxRank()
	{
		Proxy.rankProxy.isResetPosition = true;
		Proxy.rankProxy.selectedTab = RankTabEnum.Kill;
		Proxy.rankProxy.selectedTabSub = 3;
		Proxy.rankProxy.rankType = RANK_TYPE.MAXSCORE;
		new ArenaSubRankRqst (Proxy.rankProxy.rankType).send ();
		View.rankView.redraw ();
	}
	public void OnClickArmyRank()
	{
		Proxy.rankProxy.isResetPosition = true;
		Proxy.rankProxy.selectedTab = RankTabEnum.ARMY;
		Proxy.rankProxy.selectedTabSub = 5;
		Proxy.rankProxy.rankType = RANK_TYPE.ARMY;
		Proxy.rankProxy.rankSelectID = 0;
		Proxy.rankProxy.scrollInt = 20;
		new ArmyRankListRqst (1,Proxy.rankProxy.scrollInt).send ();
		View.rankView.redraw ();
	}
}
