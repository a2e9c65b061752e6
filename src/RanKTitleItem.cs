/*
 * One tab in the rank view's title row. updateData hides tabs 3 and 4 unless Kill or FIGHT is
 * selected, and highlights the tab matching the selection. A click writes the tab, ranking type,
 * selection id and page size into Proxy.rankProxy, sends the matching request and redraws the view
 * so every tab recolours.
 */
using UnityEngine;
using protocol;

public class RanKTitleItem : BaseItemRender
{


	public UISprite rankTitleBg;
	public UILabel rankTitleName;

	private bool isInit = false;

	private int rankID = 1;

	protected virtual void init()  {
		// Awake and updateData both call init; the flag keeps the lookup and handler setup to a
		// single run.
		if (isInit) {
			return;
		}
		isInit = true;
		Utils.setUiItemWithSameName (this, new string[]{ 
			"rankTitleBg",
			"rankTitleName"
		});
		UIEventListener.Get (gameObject).onClick = OnClickThis;
	
	}

	private void OnClickThis(GameObject go)
	{
		Debug.Log (rankID);
		// Each case sets isResetPosition so the reply replaces the stored list in RankVo instead
		// of appending to it. It also records the tab and sub-tab that updateData compares to
		// decide which tab is lit.
		switch (rankID) {
		case 1:
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.selectedTab = RankTabEnum.personInfo;
			Proxy.rankProxy.selectedTabSub = 1;
			Proxy.rankProxy.rankType = RANK_TYPE.VSALL;
			Proxy.rankProxy.rankSelectID = 1;
			Proxy.rankProxy.scrollInt = 20;
			// RankListRqst receives the ranking type, the selection id, 1, and the page size of 20
			// held in scrollInt.
			new RankListRqst (Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID, 1, Proxy.rankProxy.scrollInt).send ();
			View.rankView.redraw ();
			break;
		// Cases 2 and 3 set identical state and send the same ArenaSubRankRqst; only the stored
		// rankID differs.
		case 2:
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.selectedTab = RankTabEnum.Kill;
			Proxy.rankProxy.selectedTabSub = 2;
			Proxy.rankProxy.rankType = RANK_TYPE.MAXSCORE;
			new ArenaSubRankRqst (Proxy.rankProxy.rankType).send ();
			View.rankView.redraw ();
			break;
		case 3:
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.selectedTab = RankTabEnum.Kill;
			Proxy.rankProxy.selectedTabSub = 2;
			Proxy.rankProxy.rankType = RANK_TYPE.MAXSCORE;
			new ArenaSubRankRqst (Proxy.rankProxy.rankType).send ();
			View.rankView.redraw ();
			break;
		// Same sub-tab 2 and MAXSCORE type as cases 2 and 3, but with selectedTab FIGHT and a
		// RankListRqst using selection id 0.
		case 4:
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.selectedTab = RankTabEnum.FIGHT;
			Proxy.rankProxy.selectedTabSub = 2;
			Proxy.rankProxy.rankType = RANK_TYPE.MAXSCORE;
			Proxy.rankProxy.rankSelectID = 0;
			Proxy.rankProxy.scrollInt = 20;
			new RankListRqst (RANK_TYPE.MAXSCORE, Proxy.rankProxy.rankSelectID, 1, Proxy.rankProxy.scrollInt).send ();
			View.rankView.redraw ();
			break;
		// The army tab sends ArmyRankListRqst, which takes 1 and the page size but no ranking type
		// or selection id.
		case 5:
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.selectedTab = RankTabEnum.ARMY;
			Proxy.rankProxy.selectedTabSub = 5;
			Proxy.rankProxy.rankType = RANK_TYPE.ARMY;
			Proxy.rankProxy.rankSelectID = 0;
			Proxy.rankProxy.scrollInt = 20;
			new ArmyRankListRqst (1,Proxy.rankProxy.scrollInt).send ();
			View.rankView.redraw ();
			break;
		// Cases 6 to 10 all use RANK_TYPE.FIGHT and differ only in tab, sub-tab (equal to the
		// case) and selection id (one less, so 5 to 9).
		case 6:
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.selectedTab = RankTabEnum.Utrlu;
			Proxy.rankProxy.selectedTabSub = 6;
			Proxy.rankProxy.rankType = RANK_TYPE.FIGHT;
			Proxy.rankProxy.rankSelectID = 5;
			Proxy.rankProxy.scrollInt = 20;
			new RankListRqst (Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID, 1, Proxy.rankProxy.scrollInt).send ();
			View.rankView.redraw ();
			break;
		case 7:
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.selectedTab = RankTabEnum.Boom;
			Proxy.rankProxy.selectedTabSub = 7;
			Proxy.rankProxy.rankType = RANK_TYPE.FIGHT;
			Proxy.rankProxy.rankSelectID = 6;
			Proxy.rankProxy.scrollInt = 20;
			new RankListRqst (Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID, 1, Proxy.rankProxy.scrollInt).send ();
			View.rankView.redraw ();
			break;
		case 8:
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.selectedTab = RankTabEnum.SnatchBun;
			Proxy.rankProxy.selectedTabSub = 8;
			Proxy.rankProxy.rankType = RANK_TYPE.FIGHT;
			Proxy.rankProxy.rankSelectID = 7;
			Proxy.rankProxy.scrollInt = 20;
			new RankListRqst (Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID, 1, Proxy.rankProxy.scrollInt).send ();
			View.rankView.redraw ();
			break;
		case 9:
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.selectedTab = RankTabEnum.FootBall;
			Proxy.rankProxy.selectedTabSub = 9;
			Proxy.rankProxy.rankType = RANK_TYPE.FIGHT;
			Proxy.rankProxy.rankSelectID = 8;
			Proxy.rankProxy.scrollInt = 20;
			new RankListRqst (Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID, 1, Proxy.rankProxy.scrollInt).send ();
			View.rankView.redraw ();
			break;
		case 10:
			Proxy.rankProxy.isResetPosition = true;
			Proxy.rankProxy.selectedTab = RankTabEnum.Zombie;
			Proxy.rankProxy.selectedTabSub = 10;
			Proxy.rankProxy.rankType = RANK_TYPE.FIGHT;
			Proxy.rankProxy.rankSelectID = 9;
			Proxy.rankProxy.scrollInt = 20;
			new RankListRqst (Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID, 1, Proxy.rankProxy.scrollInt).send ();
			View.rankView.redraw ();
			break;
		// Any other rankID only produces the log line above and leaves the proxy and view
		// unchanged.
		default:
			break;
		}
	}
		
	private void Awake()  {
		
		init ();
	}

	public override void updateData(object data)  {
		
		base.updateData(data);
		init();
		// A null datum, or one of another type, hides the item, so unused cells in the group stay
		// invisible.
		RankTitleItemVo rankTitleItemVo = data as RankTitleItemVo;
		if (rankTitleItemVo == null) {
			gameObject.SetActive(false);
			return;
		} else if (rankTitleItemVo.rankId == 3 || rankTitleItemVo.rankId == 4) {
			if (Proxy.rankProxy.selectedTab != RankTabEnum.Kill && Proxy.rankProxy.selectedTab != RankTabEnum.FIGHT) {
				gameObject.SetActive (false);
				return;
			}
		} 
		gameObject.SetActive(true);
		rankID = rankTitleItemVo.rankId;
		// A tab is lit when rankID equals the numeric selectedTab or selectedTabSub. For example,
		// after a click on tab 5, selectedTabSub is 5, so the tab with rankID 5 matches. The same
		// test picks the sprite, outline colour and text colour.
		rankTitleBg.spriteName = ((int)Proxy.rankProxy.selectedTab == rankID || Proxy.rankProxy.selectedTabSub == rankID )? "tab_light" : "tab_gray";
		rankTitleName.effectColor = ((int)Proxy.rankProxy.selectedTab == rankID || Proxy.rankProxy.selectedTabSub == rankID) ? Utils.hexToColor("EC6200"): Utils.hexToColor("3CA0FF");
		rankTitleName.color = ((int)Proxy.rankProxy.selectedTab == rankID || Proxy.rankProxy.selectedTabSub == rankID) ? Utils.hexToColor("FFFD6F") :Utils.hexToColor("FFFFFF");

	}
}
