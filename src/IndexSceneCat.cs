/*
 * Plays an idle Spine animation that loops animation1 and now and then plays animation2 once. A
 * handler on the skeleton's Complete event counts finished loops. When the count passes a random
 * limit of 5 to 7, it wraps to zero, plays animation2 and draws a new limit. show picks a limit
 * and restarts with animation1.
 */
using System;
using UnityEngine;
using Spine.Unity;

public class IndexSceneCat : MonoBehaviour
{
    public SkeletonAnimation indexSceneCat;
    bool isInit = false;

    int currentCount = 0;
    int randCount = 8;

    public IndexSceneCat() : base()
    {
    }

    private void init()
    {
        if (isInit)
            return;

        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] { "indexSceneCat" }, "");

        // With randCount 6, loops one to six leave animation1 running. On the seventh completion
        // currentCount becomes 7, which is above 6, so it resets to 0, animation2 plays and a new
        // limit is drawn.
        indexSceneCat.state.Complete += delegate (Spine.AnimationState state, int trackIndex, int loopCount)
        {
            currentCount++;
            if (currentCount > randCount)
            {
                currentCount = 0;
            }
            if (currentCount == 0)
            {
                resetRandCount();
                indexSceneCat.AnimationName = "animation2";
            }
            else
            {
                indexSceneCat.AnimationName = "animation1";
            }

        };
    }

    private void Awake()
    {
        init();
    }

    public void show()
    {
        init();
        gameObject.SetActive(true);

        resetRandCount();
        redraw();

    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void redraw()
    {
        indexSceneCat.AnimationName = "animation1";
    }

    void resetRandCount()
    {
        // The integer overload of Random.Range excludes its upper bound, so the limit is 5, 6 or
        // 7.
        randCount = UnityEngine.Random.Range(5, 8);
    }
}
