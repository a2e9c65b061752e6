/*
 * One clickable phrase in the picker. The value object gets the phrase text for its index from the
 * proxy. A click sends a battle chat message coded as "1_index" and closes the picker.
 */
using UnityEngine;
using protocol;

public class BattleChatTipWordItemVo
{
    public string labWord;
    public int index;
    public BattleChatTipWordItemVo(int index)
    {
        this.index = index;
        labWord = Proxy.battleChatProxy.getWord(index);
    }
}

public class BattleChatTipWordItem : BaseItemRender
{
    public UILabel labWord;
    private bool isInit = false;
    private BattleChatTipWordItemVo battleChatTipWordItemVo;
    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "labWord" }, string.Empty);
        // The click handler is set once, inside the init guard.
        UIEventListener.Get(gameObject).onClick= onClickItem;
    }

    private void onClickItem(GameObject go)
    {
        // Example: index 4 gives "1_4". The leading 1 marks a phrase for BattleChatView.addChat.
        string value = string.Format("1_{0}", battleChatTipWordItemVo.index);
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
        battleChatTipWordItemVo = data as BattleChatTipWordItemVo;
        if (battleChatTipWordItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        labWord.text = battleChatTipWordItemVo.labWord;
    }
}
