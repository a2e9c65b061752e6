/*
 * Phrase version of the chat bubble. The value object looks up the phrase for its index. The item
 * binds its label once in initItem and sets the label text after the base has positioned it.
 */
using UnityEngine;
using protocol;

public class BattleChatWordItemVo:BattleChatBaseItemVo
{
    public string labWord;
    public BattleChatWordItemVo(string uid, int index) : base(uid,index)
    {
        // An index that is not in the table gives an empty label.
        labWord = Proxy.battleChatProxy.getWord(index);
    }
}

public class BattleChatWordItem : BattleChatBaseItem
{
    public UILabel labWord;
    
    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[] { "labWord" }, string.Empty);
    }
    
    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        BattleChatWordItemVo battleChatWordItemVo = data as BattleChatWordItemVo;
        if (battleChatWordItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        labWord.text = battleChatWordItemVo.labWord;
    }
}
