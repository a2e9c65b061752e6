/*
 * Boots each developer test scene through a PlayerHost and advances it with RunFor. Tests check
 * the captured log messages, the screen text or the state of objects. The constructor subscribes
 * to Application.logMessageReceived, and Dispose unsubscribes and resets the host. xUnit builds a
 * new instance for each test, so each test has its own log list and its own handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

/// <summary>The developers' test scenes, each booted as the Player boots it with --scene.</summary>
public class TestSceneTests : IDisposable
{
    readonly PlayerHost player = new PlayerHost();
    /// <summary>
    /// Only the condition text is kept, and Assert.Contains on a list needs an exact element, so
    /// each expected string must match a whole log message.
    /// </summary>
    readonly List<string> logs = new List<string>();

    public TestSceneTests()
    {
        // The subscription is made before any boot, so messages logged while a scene starts are
        // caught too.
        Application.logMessageReceived += onLog;
    }

    void onLog(string condition, string stackTrace, LogType type)
    {
        logs.Add(condition);
    }

    public void Dispose()
    {
        // Unsubscribing first stops this instance's list from collecting the next test's messages,
        // and Reset clears the host for the next boot.
        Application.logMessageReceived -= onLog;
        player.Reset();
    }

    /// <summary>
    /// Boots the named scene with no first argument, runs 0.05 of time so start-up code executes,
    /// and returns the first root, which each test treats as the scene's main object.
    /// </summary>
    GameObject boot(string scene)
    {
        player.Boot(null, scene);
        player.RunFor(0.05f);
        return System.Linq.Enumerable.First(Engine.Roots);
    }

    [Fact]
    public void DrawTestShowsTheEffectThenTheRewards()
    {
        boot("DrawTest");
        // At 1.5 only the effect shows, and by a total of 3.5 the reward grid has appeared.
        player.RunFor(1.5f);
        Assert.Contains("effectBg", player.Screen());
        Assert.DoesNotContain("rewardGrid", player.Screen());
        player.RunFor(2f);
        Assert.Contains("rewardGrid", player.Screen());
    }

    [Fact]
    public void ListTestLogsTheKeptIds()
    {
        boot("ListTest");
        // The expected message keeps its trailing separator because the match is exact.
        Assert.Contains("2 , 3 , 6 , 7 , 9 , ", logs);
    }

    [Fact]
    public void LongPressTestCountsWhileHeld()
    {
        boot("LongPressTest");
        player.Run("press longPressTest");
        // Held for 2.1, the counter reaches 3 but not 4, and the release then logs the final count
        // of 3.
        player.RunFor(2.1f);
        player.Run("release longPressTest");
        player.RunFor(0.1f);
        Assert.Contains("Long Press : 3", logs);
        Assert.DoesNotContain("Long Press : 4", logs);
        Assert.Contains("End Press : 3", logs);
    }

    [Fact]
    public void TweenPositionTestScrollsAndCountsRounds()
    {
        GameObject go = boot("TweenPositionTest");
        float start = go.transform.localPosition.x;
        player.RunFor(4f);
        // A smaller x after 4 shows the content moved left, and by a total of 8.2 one full round
        // has been logged as "1".
        Assert.True(go.transform.localPosition.x < start);
        player.RunFor(4.2f);
        Assert.Contains("1", logs);
    }

    [Fact]
    public void JsonTestWritesTheObjectAsJson()
    {
        boot("JsonTest").GetComponent<JsonTest>().test();
        Assert.Contains("{\"a\":2,\"b\":[\"aa\",\"bb\"]}", logs);
    }

    [Fact]
    public void IconTestFliesToItsTargetAndHides()
    {
        IconTest icon = boot("IconTest").GetComponent<IconTest>();
        icon.show(new Vector3(200, 100, 0), 0.5f);
        player.RunFor(1f);
        // The last argument compares to one decimal place, and the 1 of run time leaves margin
        // over the 0.5 flight.
        Assert.Equal(200f, icon.transform.localPosition.x, 1);
        icon.hide(new Vector3(0, 0, 0), 0.2f);
        player.RunFor(0.5f);
        Assert.False(icon.gameObject.activeSelf);
    }

    [Fact]
    public void MeshTestBuildsItsMesh()
    {
        Mesh mesh = boot("MeshTest").GetComponent<MeshFilter>().mesh;
        // Index 1 is the second vertex of the built mesh.
        Assert.Equal(new Vector3(0, 30, 0), mesh.vertices[1]);
    }

    [Fact]
    public void LabelTestAnchorsTheLabel()
    {
        boot("LabelTest");
        Assert.Contains("left : 0", logs);
        // The log reports left as 0 while the anchor's absolute offset is 50.
        Assert.Equal(50, System.Linq.Enumerable.First(Engine.Roots).GetComponent<UILabel>().leftAnchor.absolute);
    }

    [Fact]
    public void ScrollViewTestResetPutsTheContentBack()
    {
        GameObject go = boot("ScrollViewTest");
        player.Run("drag item2 item0");
        player.RunFor(0.2f);
        // After the drag the content sits at y 300, and reset moves it to y 100 with a clip offset
        // of -100, which are equal and opposite.
        Assert.Equal(300f, go.transform.localPosition.y);
        player.Run("click reset");
        Assert.Equal(new Vector3(0, 100, 0), go.transform.localPosition);
        Assert.Equal(new Vector2(0, -100), go.GetComponent<UIPanel>().clipOffset);
    }

    [Fact]
    public void TweenLoopFillTestFillsByTheButtons()
    {
        GameObject go = boot("TweenLoopFillTest");
        // The button name holds a space, so the command quotes it.
        player.Run("click \"add 0.6\"");
        player.RunFor(0.6f);
        Assert.Equal(0.6f, go.GetComponent<UISprite>().fillAmount, 2);
    }

    [Fact]
    public void WrapContentTestFillsItsRows()
    {
        boot("WrapContentTest");
        player.Run("click test");
        player.RunFor(0.1f);
        Assert.Contains("\"0\"", player.Screen());
        Assert.Contains("\"4\"", player.Screen());
    }

    [Fact]
    public void AutoMonoBehaviourWritesViewProxyItemAndVo()
    {
        // A new folder for each run keeps generated files from earlier runs out of the search,
        // which also covers subfolders.
        string folder = Path.Combine(Path.GetTempPath(), "automono-" + Guid.NewGuid().ToString("N")) + "/";
        AutoCs.scriptPath = folder;
        boot("AutoMonoBehaviour");
        string[] files = Directory.GetFiles(folder, "*.cs", SearchOption.AllDirectories);
        Assert.Contains(files, f => f.EndsWith("AutoSampleView.cs"));
        Assert.Contains(files, f => f.EndsWith("AutoSampleProxy.cs"));
        Assert.Contains("class AutoSampleItemVo", File.ReadAllText(Array.Find(files, f => f.EndsWith("AutoSampleItem.cs"))));
        Assert.Contains("public UILabel labTitle", File.ReadAllText(Array.Find(files, f => f.EndsWith("AutoSampleView.cs"))));
    }

    [Fact]
    public void AutoSwitchAndAutoPositionWriteToTheToolFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "autotools-" + Guid.NewGuid().ToString("N")) + "/";
        Directory.CreateDirectory(folder);
        AutoCs.defaultPath = folder;
        boot("AutoSwitch");
        boot("AutoPosition");
        // All files are joined into one string, so the two checks do not depend on which tool
        // wrote which file.
        string written = string.Join("\n", Array.ConvertAll(Directory.GetFiles(folder), File.ReadAllText));
        Assert.Contains("Debug.Log(\"case\");", written);
        Assert.Contains("-120|80", written);
    }
}
