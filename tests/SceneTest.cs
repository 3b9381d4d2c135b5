/*
 * Gives every test a fresh scene from ExampleScene.Build after resetting the statics the tests
 * change, and quits the engine in Dispose. Send and Open push messages through Global.mUIReceive.
 * Child builds parented test objects.
 */
using System;
using System.Collections.Generic;
using InterSource;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs on the scene that the example builds and ends by quitting it.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly ExampleScene mScene;

    /// <summary>
    /// The statics are reset before the build, so no test sees a time scale, screen, product name,
    /// host answer or flag left by another test. Because all tests share these statics, parallel
    /// runs are turned off for the assembly.
    /// </summary>
    protected SceneTest()
    {
        Time.timeScale = 1f;
        Screen.SetResolution(1136, 640, false);
        GameMsgReceive.GameScale = 1f;
        EngineHost.SetProductName("Game");
        EngineHost.JavaCalls.Clear();
        EngineHost.JavaAnswers.Clear();
        PlayerPrefs.SetInt("isIncidentalMusicOn", 0);
        DisplayMap.mTarget = null;
        DisplayMap.mLevelFlag = false;
        UIMsgReceive.ShowJHM = false;
        LittleMap.OffDeadTime = 0;
        GameMsgReceive.ZhanShenID = 0;
        GameMsgReceive.ZhanShenTitle = null;
        mScene = ExampleScene.Build();
    }

    public void Dispose()
    {
        EngineHost.Quit();
    }

    protected AfWindowMgr Mgr
    {
        get { return mScene.mWindowMgr; }
    }

    /// <summary>
    /// Direction defaults to 0; tests pass 1 to close the current window.
    /// </summary>
    protected static void Send(int type, object param, int direction = 0)
    {
        Msgparam msg = new Msgparam();
        msg.msgType = type;
        msg.param = param;
        msg.msgDirection = direction;
        Global.mUIReceive.SendMessage("uiToui", msg);
    }

    protected static FullShieldWindowMsg Open(string menu, string file = null)
    {
        // The three-argument constructor is used when no menu file is named.
        FullShieldWindowMsg msg = file == null ? new FullShieldWindowMsg(menu, "", null) : new FullShieldWindowMsg(menu, "", null, file);
        Send(UIMsgReceive.UI_SHORTCUTBAR, msg);
        return msg;
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}

/// <summary>
/// Keeps the messages that reach its object.
/// </summary>
public class Recorder : MonoBehaviour
{
    /// <summary>
    /// SendMessage reaches the private methods below by name. Refresh records its param as text,
    /// e.g. "Refresh 1".
    /// </summary>
    public List<string> mCalls = new List<string>();

    void Select()
    {
        mCalls.Add("Select");
    }

    void UnSelect()
    {
        mCalls.Add("UnSelect");
    }

    void Refresh(object param)
    {
        mCalls.Add("Refresh " + param);
    }
}
