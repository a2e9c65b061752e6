/*
 * Exercises UI widgets in this way: most tests boot a scene holding one component into a shared
 * PlayerHost, drive it with simulated time, clicks and drags, and read back labels, sliders or
 * positions. The last two tests instead use a GameRun taken to the lobby, because their components
 * live inside game views. Tests that change static settings restore them in a finally block, so
 * later tests see the defaults again.
 */
using System;
using Player;
using UnityEngine;
using Xunit;

/// <summary>The list and widget components, each run in its scene (stubs/Player/scenes) or in the view that carries it.</summary>
public class ComponentTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own host, and Dispose resets
    /// it when that test ends.
    /// </summary>
    readonly PlayerHost player = new PlayerHost();

    public void Dispose()
    {
        player.Reset();
    }

    /// <summary>
    /// Boots the scene and advances 0.05 s of play before returning, so the test sees the scene
    /// after its first frames; it assumes the component under test sits on the first root in
    /// Engine.Roots.
    /// </summary>
    GameObject boot(string scene)
    {
        player.Boot(null, scene);
        player.RunFor(0.05f);
        return System.Linq.Enumerable.First(Engine.Roots);
    }

    [Fact]
    public void TweenNumberRollsTheLabelToTheEndValue()
    {
        GameObject go = boot("TweenNumber");
        go.GetComponent<TweenNumber>().setValue(0);
        go.GetComponent<TweenNumber>().setEndValue(100);
        // At 0.25 s the label must be neither the start nor the end text, which shows the value
        // rolls over time rather than jumping; by 0.75 s it must read the end value.
        player.RunFor(0.25f);
        Assert.NotEqual("100 分", go.GetComponent<UILabel>().text);
        Assert.NotEqual("0 分", go.GetComponent<UILabel>().text);
        player.RunFor(0.5f);
        Assert.Equal("100 分", go.GetComponent<UILabel>().text);
    }

    [Fact]
    public void UITweenSliderShowsTheFractionOfTheEndValue()
    {
        GameObject go = boot("UITweenSlider");
        // Only the fractional part of the end value shows: 2.35 gives 0.35, while 3 with the
        // second argument true gives a full bar of 1.
        go.GetComponent<UITweenSlider>().setEndValue(2.35f);
        player.RunFor(0.7f);
        Assert.Equal(0.35f, go.GetComponent<UISlider>().value, 2);
        go.GetComponent<UITweenSlider>().setEndValue(3f, true);
        player.RunFor(0.7f);
        Assert.Equal(1f, go.GetComponent<UISlider>().value, 2);
    }

    [Fact]
    public void ScrollToNextSpringsADragToTheNextPage()
    {
        GameObject go = boot("ScrollToNext");
        int reported = 0;
        go.GetComponent<ScrollToNext>().switchCallBack = index => reported = index;
        // Two thirds of a page: the spring takes it the rest of the way.
        new GameObject("mark").transform.position = new Vector3(100, 0, 0);
        player.Run("drag page1 mark");
        player.RunFor(1.5f);
        // The switch callback must report -1, and the content must settle at x = -300.
        Assert.Equal(-1, reported);
        Assert.Equal(-300f, go.transform.localPosition.x, 0);
    }

    [Fact]
    public void AutoTweenAndAutoAnimationRestartWhenShownAgain()
    {
        GameObject go = boot("AutoTween");
        player.RunFor(1.1f);
        Assert.Equal(200f, go.transform.localPosition.x, 1);
        go.SetActive(false);
        // Toggling the object off and on must restart the tween: after another 0.05 s it is back
        // under 50, from 200.
        go.SetActive(true);
        player.RunFor(0.05f);
        Assert.True(go.transform.localPosition.x < 50);
        go = boot("AutoAnimation");
        go.GetComponent<UISprite>().spriteName = "idle";
        go.SetActive(false);
        go.SetActive(true);
        // No time is advanced here, so the restart to "flash" must happen during SetActive itself.
        Assert.Equal("flash", go.GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void BgAdjustScalesTheBackgroundByTheScreenRatio()
    {
        // adjustMultiple is static and is read when the scene boots, so it is set first and put
        // back to 1 in finally.
        ScreenManager.adjustMultiple = 1.5f;
        try
        {
            UITexture bg = boot("BgAdjust").GetComponent<UITexture>();
            Assert.Equal(1704, bg.width);
            Assert.Equal(960, bg.height);
        }
        finally
        {
            ScreenManager.adjustMultiple = 1f;
        }
    }

    [Fact]
    public void UIItemLoaderAddsItsItemUnderTheItemsName()
    {
        boot("UIItemLoader");
        Assert.NotNull(player.Find("loader/planeObj"));
    }

    [Fact]
    public void BtnClickMusicPlaysTheClickSound()
    {
        boot("BtnClickMusic");
        // The click sound is taken to be the second AudioSource on foreGround, so this depends on
        // component order.
        AudioSource click = player.Find("foreGround").GetComponents<AudioSource>()[1];
        Assert.False(click.isPlaying);
        player.Run("press btnSound");
        Assert.True(click.isPlaying);
    }

    [Fact]
    public void LanguageSelectionSetsTheChosenLanguage()
    {
        boot("LanguageSelection").GetComponent<UIPopupList>().value = "English";
        // Setting the popup's value must change Localization.language at once, with no frames run
        // in between.
        Assert.Equal("English", Localization.language);
    }

    [Fact]
    public void WebGLNativeInputFieldSelectsTheClickedInputOnly()
    {
        boot("WebGLNativeInputField");
        player.Run("click name/label");
        // Each click must move UIInput.selection to the clicked field, away from the one selected
        // before.
        Assert.Same(player.Find("name").GetComponent<UIInput>(), UIInput.selection);
        player.Run("click mail/label");
        Assert.Same(player.Find("mail").GetComponent<UIInput>(), UIInput.selection);
    }

    [Fact]
    public void ScrollSwitchPagesTheAchievementTiersWithinTheirBounds()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.player.Run("click achievement");
            run.waitFor("cupItem[0]");
            run.player.Run("click cupItem[0]");
            Transform tiers = run.waitFor("Achievement2TipView/achievementsItems").transform;
            // Two tiers 320 wide: a page right stops at minus half their span, a page left at 0.
            run.player.Run("click Achievement2TipView/btn/btnRight");
            run.player.RunFor(1f);
            Assert.Equal(-320f, tiers.localPosition.x, 0);
            run.player.Run("click Achievement2TipView/btn/btnLeft");
            run.player.RunFor(1f);
            Assert.Equal(0f, tiers.localPosition.x, 0);
        }
    }

    [Fact]
    public void ScrollCenterSelectsTheSkinDraggedToTheCentre()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.player.Run("click battle");
            run.waitFor("skinItem[1]");
            // The id is read before the drag, so the assert checks that the drag changed the
            // selection rather than checking for a fixed skin.
            int before = Proxy.heroProxy.getSelectedItemId();
            run.player.Run("drag skinItem[1] skinItem[0]");
            run.player.RunFor(0.5f);
            Assert.NotEqual(before, Proxy.heroProxy.getSelectedItemId());
        }
    }
}
