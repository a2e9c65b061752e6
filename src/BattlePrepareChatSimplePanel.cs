/*
 * Runs a compact team chat strip that lists at most the first five TEAM chat entries from
 * chatProxy. The message area turns off 10 seconds after show() or after onChatAsyc, and
 * onChatAsyc restarts that 10-second wait whenever a new message arrives.
 */
using UnityEngine;
using protocol;
using System.Collections;
using System.Collections.Generic;

public class BattlePrepareChatSimplePanel : MonoBehaviour
{
	public List<BattlePrepareChatInfoItemVo> infoList = new List<BattlePrepareChatInfoItemVo>();
	public DataGroup infoGrid;
	public GameObject infoItems;
	
	bool isInit;
	void init()
	{
		if (isInit) return;
		isInit = true;
		Utils.setUiItemWithSameName(this, new string[]{
			"infoItems"
		});
		
		Utils.setUiItemWithSameName(this, new string[]{
			"infoGrid"
		}, prefix: "infoItems");
		
		infoGrid.init(infoList, typeof(BattlePrepareChatInfoItem));
	}
	
	void Awake()
	{
		init();
	}
	
	public void show()
	{
		init();
		this.gameObject.SetActive(true);
		infoItems.SetActive(true);
		base.StopCoroutine(delayHide());
		StartCoroutine(delayHide());
		redraw();
	}
	
	public void hide()
	{
		this.gameObject.SetActive(false);
	}
	
	public void onChatAsyc()
	{
		infoItems.SetActive(true);
		redraw();
		// Cancels the pending hide, so the 10 seconds count from the latest message.
		base.StopAllCoroutines();
		StartCoroutine(delayHide());
	}
	
	IEnumerator delayHide()
	{
		yield return new WaitForSeconds(10);
		infoItems.SetActive(false);
	}
	
	public void redraw()
	{
		redrawInfoGrid();
	} 
	
	
	void redrawInfoGrid()
	{
		infoList.Clear();
		
		List<ChatInfo> chatInfoList = Proxy.chatProxy.getChatInfoList(CHAT_Type.TEAM);
		if (chatInfoList != null) {
			// Takes indices 0 to 4 only; a shorter list just yields fewer items.
			for (int i = 0; i < 5; i++) {
				if ( chatInfoList.Count > i) {
					infoList.Add(new BattlePrepareChatInfoItemVo(chatInfoList[i]));
				}
			}
		}
		
		infoGrid.flushData();
	}
	
}
