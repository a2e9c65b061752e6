/*
 * Renders one quick-chat phrase. updateData stores the item's data object and shows its text, or
 * hides the item when the data is not a BattlePrepareChatShortItemVo. A click sends the phrase as
 * TEAM chat and then lets battlePrepareProxy.changeChat switch the panels.
 */
using UnityEngine;
using protocol;

public class BattlePrepareChatShortItemVo {
	public string labContent;
	
	public BattlePrepareChatShortItemVo(string labContent) {
		this.labContent = labContent;
	}
}

public class BattlePrepareChatShortItem : BaseItemRender {
	public UILabel labContent;
	
	bool isInit;
	
	void init()
	{
		if (isInit) return;
		isInit = true;
		Utils.setUiItemWithSameName(this, new string[]{
			"labContent"
		});
		
		UIEventListener.Get(labContent.gameObject).onClick = onClickItem;
	}
	
	BattlePrepareChatShortItemVo battlePrepareChatShortItemVo;
	void onClickItem(GameObject go)
	{
		new ChatSendRqst(CHAT_Type.TEAM, battlePrepareChatShortItemVo.labContent).send();
		Proxy.battlePrepareProxy.changeChat();
		// Clears the UI selection, so the clicked label does not stay selected after the panel
		// switches.
		UICamera.selectedObject = null;
	}
	
	void Awake()
	{
		init();
	}
	
	public override void updateData(object data)
	{
		base.updateData(data);
		// Called here as well, because updateData may run before Awake has bound labContent.
		init();
		
		battlePrepareChatShortItemVo = data as BattlePrepareChatShortItemVo;
		if (battlePrepareChatShortItemVo == null) {
			gameObject.SetActive(false);
			return;
		}
		
		gameObject.SetActive(true);
		
		labContent.text = battlePrepareChatShortItemVo.labContent;
		
	}
}
