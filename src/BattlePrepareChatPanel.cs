/*
 * Runs the full team chat panel of the battle-prepare screen. It lists TEAM chat messages from
 * chatProxy and a fixed set of quick phrases, sends typed text as TEAM chat, and clears the local
 * TEAM history. Pressing submit in the input does not send directly. It calls
 * battlePrepareProxy.changeChat, which sends through onClickSend(null) and then hides this panel.
 */
using UnityEngine;
using protocol;
using System.Collections.Generic;

public class BattlePrepareChatPanel : MonoBehaviour
{
	public UIInput inputInfo;
	public GameObject btnSend;
	public GameObject btnClear;
	public List<BattlePrepareChatInfoItemVo> infoList = new List<BattlePrepareChatInfoItemVo>();
	public DataGroup infoGrid;
	public List<BattlePrepareChatShortItemVo> shortList = new List<BattlePrepareChatShortItemVo>();
	public DataGroup shortGrid;
	
	/// <summary>
	/// Each phrase becomes one shortGrid item, and clicking an item sends that phrase as it is.
	/// </summary>
	string[] shortContents = new string[]{
		"我邀请别人", "赶快开始", "准备好了么？", "拉好友，一起嘿", "你们玩，我先溜了", "请稍等...", "我是高手，放心开吧", "我是新手，请带我飞"
	};
	
	
	bool isInit;
	string defaultInput;
	
	void init()
	{
		// init is called from both Awake and show, so this guard keeps the grids from being set up
		// twice and listeners from being added twice.
		if (isInit) return;
		isInit = true;
		Utils.setUiItemWithSameName(this, new string[]{
			"shortGrid"
		}, prefix: "shortChat");
		
		Utils.setUiItemWithSameName(this, new string[]{
			"infoGrid"
		}, prefix: "info/infoItems");
		
		Utils.setUiItemWithSameName(this, new string[]{
			"btnSend", "inputInfo"
		}, prefix: "inputInfo");
		
		Utils.setUiItemWithSameName(this, new string[]{
			"btnClear"
		});
		
		infoGrid.init(infoList, typeof(BattlePrepareChatInfoItem));
		shortGrid.init(shortList, typeof(BattlePrepareChatShortItem));
		// Saves the input's initial label text, so redrawInput can put it back after clearing the
		// value.
		defaultInput = inputInfo.label.text;
		
		EventDelegate.Add(inputInfo.onSubmit, onInputSubmit);
		
		UIEventListener.Get(btnSend).onClick = onClickSend;
		UIEventListener.Get(btnClear).onClick = onClickClear;
	}
	
	void onInputSubmit()
	{
		Proxy.battlePrepareProxy.changeChat();
	}
	
	public void onClickSend(GameObject go)
	{
		string content = inputInfo.value;
		// Empty input sends nothing and leaves the input as it is; this also covers the
		// null-argument call from changeChat.
		if (string.IsNullOrEmpty(content)) return;
		
		new ChatSendRqst(CHAT_Type.TEAM, content).send();
		
		redrawInput();
	}
	
	void onClickClear(GameObject go)
	{
		// Clears the stored history first, so the redraw that follows lists nothing.
		Proxy.chatProxy.clearChatList(CHAT_Type.TEAM);
		redrawInfoGrid();
	}
	
	void Awake()
	{
		init();
	}
	
	public void show()
	{
		init();
		this.gameObject.SetActive(true);
		redraw();
	}
	
	public void hide()
	{
		this.gameObject.SetActive(false);
	}
	
	public void redraw()
	{
		redrawInfoGrid();
		redrawShortGrid();
	}
	
	void redrawInfoGrid()
	{
		infoList.Clear();
		
		List<ChatInfo> chatInfoList = Proxy.chatProxy.getChatInfoList(CHAT_Type.TEAM);
		if (chatInfoList != null) {
			for (int i = 0; i < chatInfoList.Count; i++) {
				infoList.Add(new BattlePrepareChatInfoItemVo(chatInfoList[i]));
			}
		}
		
		infoGrid.flushData();
	}
	
	void redrawShortGrid()
	{
		shortList.Clear();
		foreach (string content in shortContents) {
			shortList.Add(new BattlePrepareChatShortItemVo(content));
		}
		shortGrid.flushData();
	}
	
	void redrawInput()
	{
		inputInfo.value = string.Empty;
		inputInfo.label.text = defaultInput;
	}
}
