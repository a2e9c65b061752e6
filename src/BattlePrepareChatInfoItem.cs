/*
 * Turns a chat message into one line of the pre-battle chat list and shows it in a list item. A
 * normal message gets a colour-tagged sender name before its text, a system message only tagged
 * text, and an item handed no Vo hides itself.
 */
using UnityEngine;
using protocol;

public class BattlePrepareChatInfoItemVo {
	public string labContent;
	
	public BattlePrepareChatInfoItemVo(ChatInfo chatInfo) {
		if (chatInfo.infoType == CHAT_INFO_TYPE.NORMAL_) {
			labContent = string.Format("[00d2ff]{0}:[-]{1}", chatInfo.name, chatInfo.text);
		} else if (chatInfo.infoType == CHAT_INFO_TYPE.SYSTEM) {
			labContent = string.Format("[fffc00]{0}[-]", chatInfo.text);
		}
	}
}

public class BattlePrepareChatInfoItem : BaseItemRender {
	public UILabel labContent;
	
	bool isInit;
	
	public override void updateData(object data)
	{
		base.updateData(data);
		init();
		
		BattlePrepareChatInfoItemVo battlePrepareChatInfoItemVo = data as BattlePrepareChatInfoItemVo;
		if (battlePrepareChatInfoItemVo == null) {
			gameObject.SetActive(false);
			return;
		}
		
		gameObject.SetActive(true);
		
		labContent.text = battlePrepareChatInfoItemVo.labContent;
	}
	
	void init()
	{
		// Both Awake and updateData call init, whichever comes first, and this flag keeps the
		// label binding to one run.
		if (isInit) return;
		isInit = true;
		Utils.setUiItemWithSameName(this, new string[]{
			"labContent"
		});
	}
	
	void Awake()
	{
		init();
	}
}
