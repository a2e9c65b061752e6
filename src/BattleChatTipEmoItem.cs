/*
 * One clickable emoji in the picker panel. The value object keeps the index and its sprite name. A
 * click sends a battle chat request and closes the picker. The bubble then comes back through the
 * chat proxy's async handler.
 */
using UnityEngine;
using protocol;

public class BattleChatTipEmoItemVo
{
    public string emo;
    public int index;

    public BattleChatTipEmoItemVo(int index)
    {
        this.index = index;
        emo = Proxy.battleChatProxy.getEmoSpriteName(index);
    }
}

public class BattleChatTipEmoItem : BaseItemRender
{
    public UISprite emo;
    private bool isInit = false;
    private BattleChatTipEmoItemVo battleChatTipEmoItemVo;
    
    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "emo" }, string.Empty);
        // The click handler is set once, inside the init guard, so it is not stacked again on each
        // updateData.
        UIEventListener.Get(gameObject).onClick = onClickItem;
    }

    private void onClickItem(GameObject go)
    {
        // Example: index 3 gives "0_3". The leading 0 marks an emoji for BattleChatView.addChat.
        string value = string.Format("0_{0}", battleChatTipEmoItemVo.index);
        new ChatSendRqst(CHAT_Type.BATTLEING_, value, string.Empty, HORN_Type.NORMAL, true).send();
        View.battleChatView.battleChatTipPanel.hide();

    }

    void Awake()
    {
        init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        battleChatTipEmoItemVo = data as BattleChatTipEmoItemVo;
        if (battleChatTipEmoItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        emo.spriteName = battleChatTipEmoItemVo.emo;
    }
}
