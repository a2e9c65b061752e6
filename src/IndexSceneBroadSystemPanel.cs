/*
 * Scrolls system notices across a ticker in the same way as the horn panel, but it takes a whole
 * list at once and uses no horn icon. Notices are queued, and the first one starts when the panel
 * is idle (count -1). Each later one starts after the current pass ends. When nothing is queued, a
 * notice repeats until it has made three passes, then hide clears the queue and marks the panel
 * idle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class IndexSceneBroadSystemPanel : MonoBehaviour
{
    public UILabel labContent;

    public TweenPosition tweenPosition;

    bool isInit = false;

    List<protocol.CommonNoticeGg> commonNoticeGgs = new List<protocol.CommonNoticeGg>();

    int broadCount = 3;

    public int count = -1;

    private void init()
    {
        if (isInit)
            return;

        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] { "labContent" }, "info/tweenPosition");
        Utils.setUiItemWithSameName(this, new string[] { "tweenPosition" }, "info");

        EventDelegate.Add(tweenPosition.onFinished, onFinish);
    }

    private void onFinish()
    {
        count++;

        if (commonNoticeGgs.Count > 0)
        {
            tryBroad();
        }


        // With the queue empty, the current notice replays until count reaches broadCount, which
        // is 3.
        if (count < broadCount)
        {
            tweenPosition.ResetToBeginning();
            tweenPosition.enabled = true;
        }
        else
        {
            hide();
        }
    }

    private void Awake()
    {
        init();
    }



    public void show(List<protocol.CommonNoticeGg> showList)
    {
        // A null or empty list returns before init, so the panel is never shown with nothing to
        // scroll.
        if (showList == null || showList.Count <= 0)
        {
            return;
        }


        init();
        gameObject.SetActive(true);

        commonNoticeGgs.AddRange(showList);

        if (commonNoticeGgs.Count > 0 && count == -1)
        {
            tryBroad();
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
        commonNoticeGgs.Clear();
        // Resetting to -1 marks the panel idle, so the next show starts a notice at once.
        count = -1;
    }

    private void redraw()
    {
    }



    private void tryBroad()
    {
        count = 0;
        // 显示第一个

        var vo = commonNoticeGgs[0];
        commonNoticeGgs.RemoveAt(0);

        // Each notice gets a red prefix label ahead of its text in a second color.
        labContent.text = string.Format("[ff0000]系统提示：[-][0078ff]{0}[-]", vo.text);

        // The scroll runs from half the label width plus 183 on the right to the same distance on
        // the left. A label 300 wide runs from 333 to -333.
        float runTextWidth = labContent.width / 2f + 183;
        tweenPosition.from = new Vector3(runTextWidth, 0, 0);
        tweenPosition.to = new Vector3(-runTextWidth, 0, 0);
        tweenPosition.ResetToBeginning();
        tweenPosition.enabled = true;
    }
}
