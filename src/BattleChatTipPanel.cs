using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Picker popup with emoji and phrase grids. The two lists are passed to the grids at init. redraw
/// clears and refills those same list objects, then calls flushData with no argument. show runs
/// init itself, so it works even if Awake has not run yet.
/// </summary>
public class BattleChatTipPanel : MonoBehaviour
{
    public GameObject bg;
    public DataGroup wordGrid;
    public DataGroup emoGrid;
    private bool isInit = false;
    public List<BattleChatTipEmoItemVo> emoList = new List<BattleChatTipEmoItemVo>();
    public List<BattleChatTipWordItemVo> wordList = new List<BattleChatTipWordItemVo>();
    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "emoGrid", "wordGrid", "bg" }, string.Empty);
        // The grids are given these list instances, so later redraws must change them in place and
        // not replace them.
        emoGrid.init(emoList,typeof(BattleChatTipEmoItem));
        wordGrid.init(wordList, typeof(BattleChatTipWordItem));
        UIEventListener.Get(bg).onClick = onClickBg;
    }

    private void onClickBg(GameObject go)
    {
        hide();
    }

    void Awake()
    {
        init();
    }

    public void show()
    {
        // Awake does not run on an object that has never been active, so show calls init directly.
        init();
        gameObject.SetActive(true);
        redraw();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void redraw()
    {
        redrawEmoGrid();
        redrawWordGrid();
    }

    private void redrawEmoGrid()
    {
        emoList.Clear();
        // Emojis are fixed to indices 0 to 3, which match sprite names "short_emo_0" to
        // "short_emo_3".
        emoList.Add(new BattleChatTipEmoItemVo(0));
        emoList.Add(new BattleChatTipEmoItemVo(1));
        emoList.Add(new BattleChatTipEmoItemVo(2));
        emoList.Add(new BattleChatTipEmoItemVo(3));
        emoGrid.flushData();
    }
    private void redrawWordGrid()
    {
        wordList.Clear();
        // Phrase entries follow the order of the keys in the proxy's table.
        List<int> indexs = Proxy.battleChatProxy.getWordIndexs();
        for (int i = 0; i < indexs.Count; i++)
        {
            wordList.Add(new BattleChatTipWordItemVo(indexs[i]));
        }
        wordGrid.flushData();
    }
}
