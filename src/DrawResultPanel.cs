/*
 * Plays the draw result sequence. show sets drawProxy.isShowEffect, plays the draw sound and hides
 * the effect background and reward grid. A coroutine then reveals the background after 1.4 seconds
 * and the grid 0.4 seconds later, 1.8 seconds in. While isShowEffect is true, clicks on the panel
 * do not close it. The flag is cleared here when no rewards qualify, and otherwise by
 * DrawRewardItem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using protocol;

public class DrawResultPanel : MonoBehaviour
{
    public GameObject effectBg;
    public GameObject effect;
    public GameObject changeTip;

    public DataGroup rewardGrid;

    private bool isInit = false;
    /// <summary>
    /// Bound to rewardGrid in init. flushData redraws the grid from this list after it is refilled.
    /// </summary>
    public List<DrawRewardItemVo> rewardList = new List<DrawRewardItemVo>();
    private AudioSource audioSource;

    private float effectBgTime = 1.4f;
    private float rewardTime = 0.4f;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] { "rewardGrid", "changeTip" }, "reward");
        Utils.setUiItemWithSameName(this, new string[] { "effect", "effectBg" });

        rewardGrid.init(rewardList, typeof(DrawRewardItem));

        audioSource = GetComponent<AudioSource>();

        UIEventListener.Get(gameObject).onClick = onClickItem;
    }

    private void onClickItem(GameObject go)
    {
        if (Proxy.drawProxy.isShowEffect)
        {
            return;
        }

        hide();
    }

    private void Awake()
    {
        init();
    }

    public void show()
    {
        // init runs before activation so the fields are bound even if Awake has not yet run. The
        // isInit guard stops Awake from binding them a second time.
        init();
        gameObject.SetActive(true);

        Proxy.drawProxy.isShowEffect = true;
        showChangeTip(false);

        Constant.playAudio(audioSource, "draw", false);

        redraw();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void showChangeTip(bool isShow)
    {
        changeTip.SetActive(isShow);
    }

    public void redraw()
    {
        effectBg.SetActive(false);
        rewardGrid.gameObject.SetActive(false);

        StartCoroutine(delayShowBg());
    }

    IEnumerator delayShowBg()
    {
        yield return new WaitForSeconds(effectBgTime);
        effectBg.SetActive(true);
        yield return new WaitForSeconds(rewardTime);
        rewardGrid.gameObject.SetActive(true);

        redrawRewardGrid();
    }

    private void redrawRewardGrid()
    {
        // The list is rebuilt from drawProxy.addItemList at reveal time, so it reflects the latest
        // draw response.
        rewardList.Clear();
        List<CommonItem> addItemList = Proxy.drawProxy.addItemList;
        if (addItemList != null)
        {
            for (int i = 0; i < addItemList.Count; i++)
            {
                CommonItem item = addItemList[i];
                // Hero items and entries with zero or negative counts are left out of the grid.
                if (item.ItemType == ITEM_TYPE.HERO || item.ItemNum <= 0)
                {
                    continue;
                }
                rewardList.Add(new DrawRewardItemVo(item));
            }
        }
        rewardGrid.flushData();
        // With no rewards, no reward item exists to clear the flag. So it is cleared here, which
        // lets a click close the panel.
        if (rewardList.Count == 0)
        {
            Proxy.drawProxy.isShowEffect = false;
        }
    }

}
