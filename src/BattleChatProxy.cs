/*
 * Serves the battle chat UI. At init it builds an index-to-phrase table and subscribes to chat
 * async events. It forwards the first battle-chat entry to the view while the view is active. It
 * also turns indices into emoji sprite names or phrases, so a chat text can stay as compact as
 * "type_index".
 */
using System.Collections.Generic;
using protocol;

public class BattleChatProxy : UIProxy<BattleChatView>
{
    private List<string> wordList = new List<string> {"很高兴见到你", "太可惜了", "牛逼，牛逼", "你好卑鄙", "快来救我", "再来一局"};
    private Dictionary<int,string> index2Word = new Dictionary<int, string>();
    protected override void init()
    {
        base.init();
        Model.eventManager.addEventListener(BaseEvent.ChatAsyn, new VelvitroEvent(onChatAsyn));
        // The table is cleared before it is refilled, because Dictionary.Add throws on a key that
        // already exists.
        index2Word.Clear();
        for (int i = 0; i < wordList.Count; i++)
        {
            index2Word.Add(i,wordList[i]);
        }
    }

    private void onChatAsyn(GameEventArgs e)
    {
        ChatAsynResponse chatAsynResponse = e.data as ChatAsynResponse;
        // Only battle-type chat goes on to the bubbles; other chat types are ignored here.
        if (chatAsynResponse.chatType != CHAT_Type.BATTLEING_)
        {
            return;
        }
        if (view.gameObject.activeInHierarchy)
        {
            List<ChatInfo> chatInfos = Proxy.chatProxy.getChatInfoList(CHAT_Type.BATTLEING_);
            if (chatInfos.Count > 0)
            {
                ChatInfo info = chatInfos[0];
                view.addChat(info.uid,info.text);
            }
        }
    }

    public List<int> getWordIndexs()
    {
        return new List<int>(index2Word.Keys);
    }

    public string getWord(int index)
    {
        // An unknown index gives an empty string instead of throwing.
        return index2Word.ContainsKey(index)?index2Word[index]:string.Empty;
    }

    public string getEmoSpriteName(int index)
    {
        return string.Format("short_emo_{0}",index);
    }

    public void addTaunt(string uid)
    {
        if (view.gameObject.activeInHierarchy)
        {
            // "0_0" is read by BattleChatView.addChat as emoji type 0 with index 0.
            view.addChat(uid, "0_0");
        }
    }
}
