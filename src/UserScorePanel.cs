/*
 * Lists the profile owner's battle history. redraw rebuilds scoreList from
 * Proxy.userProxy.userInfoBattleResponse, flushes the grid and resets the scroll position.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class UserScorePanel : MonoBehaviour {

	public List<UserScoreItemVo> scoreList = new List<UserScoreItemVo>();

	public DataGroup scoreGrid;
	public UIScrollView scoreItems;
	
	bool isInit;
	void init(){
		if(isInit){
			return;
		}
		isInit = true;

		Utils.setUiItemWithSameName(this,new string[]{
			"scoreGrid"
		}, "score/scoreItems");

		Utils.setUiItemWithSameName(this,new string[]{
			"scoreItems"
		}, "score");
		
		// The grid is bound to this list instance once, so redraws clear and refill the list
		// rather than replace it.
		scoreGrid.init(scoreList,typeof(UserScoreItem));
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
		redrawScoreGrid();
	}
	
	void redrawScoreGrid(){
		scoreList.Clear();
		UserInfoBattleResponse userInfoBattleResponse = Proxy.userProxy.userInfoBattleResponse;
		// With no response or no list, the grid stays empty.
		if(userInfoBattleResponse != null && userInfoBattleResponse.list != null && userInfoBattleResponse.list !=null){
			for(int i=0; i<userInfoBattleResponse.list.Count; i++){
				scoreList.Add(new UserScoreItemVo(userInfoBattleResponse.list[i]));
			}
		}
		scoreGrid.flushData();
		scoreItems.ResetPosition();
	}
}
