/*
 * Exercises the game's scripts on top of the engine host: each test builds objects in code, steps
 * frames or sends messages, and checks the state the scripts leave behind. Objects are active when
 * built, so their scripts wake as soon as components are added. Native calls are read back from
 * EngineHost.JavaCalls, and mouse events are read through a MsgDispatch listener.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AFEngine;
using UnityEngine;
using Xunit;

public class ComponentTests : SceneTest
{
    [Fact]
    public void NotificationsOnStartPauseAndQuit()
    {
        EngineHost.SetProductName("游戏");
        EngineHost.Frame(0.02f);
        EngineHost.Frame(0.02f);
        EngineHost.Pause(true);
        EngineHost.Pause(false);
        EngineHost.Quit();

        // Keeps only the text after SupportClass. in each recorded call, so the asserts compare
        // method names and arguments alone.
        List<string> calls = EngineHost.JavaCalls.Select(call => call.Split("SupportClass.")[1]).ToList();
        Assert.Equal(8, calls.Count);
        Assert.StartsWith("addNotifyAt(11, 6, 游戏, 混沌魔王", calls[0]);
        // Of the first four calls only the first and the fourth are checked; calls 4 to 7 must
        // come in exactly the order shown.
        Assert.StartsWith("addNotifyAt(20, 6, 游戏, ", calls[3]);
        Assert.Equal("setNotifyEnabled(True)", calls[4]);
        Assert.Equal("setNotifyEnabled(False)", calls[5]);
        Assert.Equal("clearOnceTimeNotify()", calls[6]);
        Assert.Equal("addNotifyAfter(游戏, 经验大餐已经备好，是时候上线领取离线经验啦！, 450)", calls[7]);
    }

    [Fact]
    public void MouseButtonsReachUi18432()
    {
        List<object> events = new List<object>();
        MsgDispatch.AddListener("ui" + 18432, events.Add);
        EngineHost.Frame(0.02f);
        for (int button = 0; button < 3; button++)
        {
            EngineHost.SetMouseButton(button, true);
            EngineHost.Frame(0.02f);
            EngineHost.Frame(0.02f);
            EngineHost.SetMouseButton(button, false);
            EngineHost.Frame(0.02f);
        }

        // For button n the code is 10*(n+1) on the press frame, plus 2 on each held frame and plus
        // 1 on release, so button 1 gives 20, 22, 22, 21. The first frame, with no button down,
        // adds nothing.
        Assert.Equal(new object[] { 10, 12, 12, 11, 20, 22, 22, 21, 30, 32, 32, 31 }, events);
    }

    [Fact]
    public void AttackButtonLightsMoveWaitAndSwap()
    {
        GameObject go = new GameObject("attack");
        AttackButtonUv uv = go.AddComponent<AttackButtonUv>();
        uv.upLight = go.AddComponent<Renderer>();
        uv.downLight = Child(go, "down").AddComponent<Renderer>();
        uv.leftLight = Child(go, "left").AddComponent<Renderer>();
        Material shared = new Material(new Shader());
        // The asserts read shared directly, so they hold only if the script writes the offset to
        // the shared material; reading Renderer.material would give the renderer its own copy.
        uv.upLight.sharedMaterial = shared;
        uv.delay = 0.1f;
        uv.xfactor = 2f;

        EngineHost.Frame(0.1f);
        Assert.Equal(new Vector2(1, 1), shared.mainTextureOffset);
        EngineHost.Frame(0.25f);
        // Between the two checks y gains 0.25, the length of the frame, and x gains 0.5, which is
        // xfactor times as much.
        Assert.Equal(new Vector2(1.5f, 1.25f), shared.mainTextureOffset);
        EngineHost.Frame(0.5f);
        Assert.Equal(new Vector2(1.5f, 1.25f), shared.mainTextureOffset);
        Assert.True(uv.upLight.enabled);
        EngineHost.Frame(0.5f);
        Assert.Equal(new Vector2(0, 0), shared.mainTextureOffset);
        Assert.False(uv.upLight.enabled);
        Assert.False(uv.downLight.enabled);
        Assert.True(uv.leftLight.enabled);
    }

    [Fact]
    public void PublicAtlasGoesToEverySprite()
    {
        PublicAtlaSet set = new GameObject("atlas").AddComponent<PublicAtlaSet>();
        UISprite sprite = Child(set.gameObject, "sprite").AddComponent<UISprite>();
        // A null entry comes first, so the script must step over it before reaching the real
        // sprite.
        set.sprites.Add(null);
        set.sprites.Add(sprite);

        EngineHost.Frame(0.02f);

        Assert.NotNull(sprite.atlas);
        // Resources.Load caches by path and type, so this second load returns the very atlas the
        // script assigned.
        Assert.Same(Resources.Load("AfMenu/AfMenu", typeof(UIAtlas)), sprite.atlas);
    }

    [Fact]
    public void SelectTellsEachDirectChild()
    {
        SelectChild list = new GameObject("list").AddComponent<SelectChild>();
        Recorder a = Child(list.gameObject, "a").AddComponent<Recorder>();
        Recorder b = Child(list.gameObject, "b").AddComponent<Recorder>();
        Recorder inner = Child(a.gameObject, "inner").AddComponent<Recorder>();

        list.Select(b.gameObject);

        Assert.Equal(new[] { "UnSelect" }, a.mCalls);
        Assert.Equal(new[] { "Select" }, b.mCalls);
        Assert.Empty(inner.mCalls);
    }

    [Fact]
    public void ArrowsByMessage()
    {
        GameObject go = new GameObject("arrows");
        ArrowControl control = go.AddComponent<ArrowControl>();
        control.arrows = new List<GameObject> { Child(go, "0"), Child(go, "1"), Child(go, "2") };

        go.SendMessage("ShowArrow", 1);
        Assert.Equal(new[] { false, true, false }, control.arrows.Select(a => a.activeSelf));
        // Index 5 is past the three arrows; the script must hide all of them rather than throw.
        go.SendMessage("ShowArrow", 5);
        Assert.DoesNotContain(true, control.arrows.Select(a => a.activeSelf));
        go.SendMessage("ShowArrow", 0);
        go.SendMessage("HideAll");
        Assert.DoesNotContain(true, control.arrows.Select(a => a.activeSelf));
    }

    [Fact]
    public void TimeIntervalCountsMilliseconds()
    {
        TimeInterval interval = new TimeInterval();
        interval.StartTime();
        Assert.False(interval.IsUpdateTime(60000));
        Thread.Sleep(30);
        Assert.True(interval.IsUpdateTime(20));
        // A check that comes due restarts the interval, so an immediate second check with the same
        // 20 ms is false.
        Assert.False(interval.IsUpdateTime(20));
        Thread.Sleep(30);
        interval.ResetTime();
        Assert.False(interval.IsUpdateTime(20));
        // After ResetTime the 20 ms interval restarts, yet GetTime still counts from StartTime, so
        // the two 30 ms sleeps make it at least 60.
        Assert.InRange(interval.GetTime(), 60, 60000);
    }

    [Fact]
    public void TransformUtilSetsOneAxis()
    {
        Transform t = new GameObject("t").transform;
        t.localPosition = new Vector3(1, 2, 3);
        TransformUtil.SetX(t, 4);
        TransformUtil.SetY(t, 5);
        TransformUtil.SetZ(t, 6);
        Assert.Equal(new Vector3(4, 5, 6), t.localPosition);
    }
}
