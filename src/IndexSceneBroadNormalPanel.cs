/*
 * Scrolls player horn messages across a ticker, one at a time, from a queue. show adds a message
 * and starts scrolling only when the panel is idle, which is when count is -1. Each finished pass
 * raises count. The next queued message starts a fresh run, and with an empty queue the current
 * text repeats until three passes are done. After that count returns to -1 and the panel hides,
 * which also clears the queue.
 */
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class IndexSceneBroadNormalVo
{
    public bool isGoldHorn;
    public string text;

    public IndexSceneBroadNormalVo(string text, bool isGoldHorn)
    {
        this.isGoldHorn = isGoldHorn;
        this.text = text;
    }
}

public class IndexSceneBroadNormalPanel : MonoBehaviour
{
    public UILabel labContent;
    public GameObject horn;

    public TweenPosition tweenPosition;

    bool isInit = false;

    List<IndexSceneBroadNormalVo> showList = new List<IndexSceneBroadNormalVo>();

    /// <summary>
    /// Number of passes a message makes across the ticker before the panel hides when nothing else
    /// is queued.
    /// </summary>
    int broadCount = 3;

    /// <summary>
    /// -1 means no message is scrolling. From 0 upward it counts the finished passes of the current
    /// message.
    /// </summary>
    public int count = -1;

    private void init()
    {
        if (isInit)
            return;

        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] { "labContent", "horn" }, "info/tweenPosition");
        Utils.setUiItemWithSameName(this, new string[] { "tweenPosition" }, "info");

        EventDelegate.Add(tweenPosition.onFinished, onFinish);
    }

    private void onFinish()
    {
        // With an empty queue, count goes 1, 2, 3 over three passes, so the message repeats twice
        // more before the panel hides.
        count++;

        if (showList.Count > 0)
        {
            tryBroad();
        }

        if (count < broadCount)
        {
            tweenPosition.ResetToBeginning();
            tweenPosition.enabled = true;
        }
        else
        {
            // Set back to idle before hide, so the next show starts scrolling at once.
            count = -1;
            hide();
        }
    }

    private void Awake()
    {
        init();
    }

    public void show(ChatInfo chatInfo)
    {
        // The sender's name and the text get separate colors through the label's [rrggbb]...[-]
        // color tags.
        string textContent = string.Format("[ae00ff]{0}：[-][0078ff]{1}[-]", chatInfo.name, chatInfo.text);
        bool isGoldHorn = chatInfo.hornType == HORN_Type.GOLD_HORN;
        this.show(new IndexSceneBroadNormalVo(textContent, isGoldHorn));
    }

    public void show(IndexSceneBroadNormalVo indexSceneBroadNormalVo)
    {
        init();
        gameObject.SetActive(true);

        showList.Add(indexSceneBroadNormalVo);

        // While a message is already scrolling, the new one just waits in the queue until the
        // current pass finishes.
        if (showList.Count > 0 && count == -1)
        {
            tryBroad();
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
        showList.Clear();
    }

    private void redraw()
    {

    }

    private void tryBroad()
    {
        // Each new message restarts the pass count, so it also gets its full number of passes.
        count = 0;
        // 显示第一个

        IndexSceneBroadNormalVo vo = showList[0];
        showList.RemoveAt(0);

        labContent.text = vo.text;
        horn.SetActive(vo.isGoldHorn);

        // A label 200 wide moves from x 283 to x -283. A gold horn adds 20 to the start point
        // only, giving 303, to make room for the horn icon.
        float runTextWidth = labContent.width / 2f + 183;
        float runHornWidth = vo.isGoldHorn ? 20 : 0;
        tweenPosition.from = new Vector3(runTextWidth + runHornWidth, 0, 0);
        tweenPosition.to = new Vector3(-runTextWidth, 0, 0);
        tweenPosition.ResetToBeginning();
        tweenPosition.enabled = true;
    }
}
