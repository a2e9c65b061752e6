/*
 * Battle chat screen holding the emoji bubble layer, the word bubble layer and the picker. The
 * chat button opens the picker. addChat reads an incoming "type_index" text and adds one bubble of
 * the right kind. show and hide clear both layers, so no bubbles remain from earlier.
 */
using UnityEngine;
using System;

public class BattleChatView : UIBaseView
{
    public DataDynamic words;
    public DataDynamic emos;
    public BattleChatTipPanel battleChatTipPanel;
    public GameObject btnChat;
    private void Awake()
    {
        // The panel component is added before the lookup, so battleChatTipPanel is set when
        // onClickChat runs.
        Utils.addUIItemComponent(this, new string[] { "battleChatTipPanel" }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] { "btnChat", "emos", "words" }, string.Empty);
        emos.init(typeof(BattleChatEmoItem));
        words.init(typeof(BattleChatWordItem));
        UIEventListener.Get(btnChat).onClick = onClickChat;
    }

    private void onClickChat(GameObject go)
    {
        battleChatTipPanel.show();
    }

    public override void show()
    {
        base.show();
        emos.clearAll();
        words.clearAll();
        battleChatTipPanel.hide();
        redraw();
    }

    public override void hide()
    {
        base.hide();
        emos.clearAll();
        words.clearAll();
    }

    public void addChat(string uid, string text)
    {
        // Both layers are cleared first, so only the newest bubble is shown.
        emos.clearAll();
        words.clearAll();
        // Example: "1_4" gives type 1 and index 4, which makes a word bubble. Text without an
        // underscore or with non-numeric parts throws here. Types other than 0 and 1 add nothing.
        string[] split = text.Split('_');
        int type = int.Parse(split[0]);
        int index = int.Parse(split[1]);
        switch (type)
        {
            case 0:
                {
                    emos.addData(new BattleChatEmoItemVo(uid,index));
                    break;
                }
            case 1:
                {
                    words.addData(new BattleChatWordItemVo(uid, index));
                    break;
                }
        }
    }

    public void redraw()
    {
    }
}
