/*
 * Loading screen with an animated bar and a text line. show records the asset name and counts,
 * redraws, and starts a coroutine that refills the bar from 0 to 1 over a random 1 to 4 seconds on
 * every cycle. showTotal later updates just the counts in the text. The bar's animation does not
 * follow current or total.
 */
using System.Collections;
using UnityEngine;

public class LoadingView : MonoBehaviour
{

    public LoadingSplashPanel loadingSplashPanel;
    public TweenLoopFill progress;
    public TweenNumber labPercent;
    public UILabel tip;

    public UISprite logo;

    private bool isInit = false;

    float duration = 0;
    int index = 0;
    private void init()
    {
        if (isInit) { return;}
        isInit = true;
        Utils.addUIItemComponent(this, new string[]
        {
            "loadingSplashPanel"
        }, string.Empty);

        Utils.setUiItemWithSameName(this, new string[]
        {
            "tip"
        }, string.Empty);

        Utils.setUiItemWithSameName(this, new string[]
        {
           "progress"
        },"progress");
    }
    
    private void Awake()
    {
        init();
    }

    string assetName = string.Empty;
    int current = 0;
    int total = 0;
    public void show(string assetName,int current,int total)
    {
        init();
        gameObject.SetActive(true);
        this.assetName = assetName;
        this.current = current;
        this.total = total;
        redraw();
        // Each show starts another coroutine. Unity stops the coroutines on this object when hide
        // deactivates it.
        StartCoroutine(showLoading());
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void showTotal(int current, int total)
    {
        this.current = current;
        this.total = total;
        redrawTip();
    }

    private IEnumerator showLoading()
    {
        while (true)
        {
            // Waits for the duration picked by the previous redrawProgress, so each refill starts
            // as the last fill finishes.
            yield return new WaitForSeconds(duration);
            redrawProgress();
        }
    }

    public void redraw()
    {
        redrawProgress();
        redrawTip();
    }

    private void redrawProgress()
    {
        progress.setValue(0);
        // A new random length is drawn every cycle and is also used as the next wait.
        duration = Random.Range(1f, 4f);
        progress.duration = duration;
        progress.setEndValue(1f,true);

    }

    private void redrawTip()
    {
        // For example, asset name ui, current 3 and total 10 give 正在加载ui资源（3/10）.
        tip.text = string.Format("正在加载{0}资源（{1}/{2}）",assetName,current,total);
    }
}
