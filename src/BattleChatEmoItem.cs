/*
 * Emoji version of the chat bubble. The value object gets a sprite name from its index; for
 * example, index 2 gives "short_emo_2". The item looks up its UISprite once in initItem. It sets
 * the sprite after the base updateData has positioned it.
 */
using UnityEngine;
using protocol;

public class BattleChatEmoItemVo : BattleChatBaseItemVo
{
    public string emo;
    public BattleChatEmoItemVo(string uid,int index) : base(uid,index)
    {
        emo = Proxy.battleChatProxy.getEmoSpriteName(index);
    }
}

public class BattleChatEmoItem : BattleChatBaseItem
{
    public UISprite emo;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[] { "emo" }, string.Empty);
    }
    
    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        BattleChatEmoItemVo battleChatEmoItemVo = data as BattleChatEmoItemVo;
        if (battleChatEmoItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        emo.spriteName = battleChatEmoItemVo.emo;
    }
}
