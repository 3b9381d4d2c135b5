using System.Collections.Generic;
using UnityEngine;
using InterSource;

/// <summary>
/// The UI root's receiver. UI messages reach it as SendMessage("uiToui", Msgparam), and each type
/// code goes to the deal registered for it in Awake.
/// </summary>
public class UIMsgReceive : MonoBehaviour
{
    public const int UI_SHORTCUTBAR = 3072;
    public const int UI_UPDATE_SHORTCUTBAR = 3073;
    public const int UI_TIP = 3074;

    // Whether the activation-code menu may open.
    public static bool ShowJHM;

    public AfWindowMgr fullShiledMgr;
    public GuidePanel GuidePanel;
    public HotKey mHotKey;
    public GameCameraEffect GameCameraEffect;
    public LittleMap littleMap;
    public UILabel mTipLabel;
    public int mEmailNum;
    // Tip counts and dispose flags, keyed by activity key.
    public Dictionary<int, int> mActivityNum = new Dictionary<int, int>();
    public Dictionary<int, bool> mDisposeFlag = new Dictionary<int, bool>();

    private Dictionary<int, IMsgDeal> mDeals = new Dictionary<int, IMsgDeal>();

    void Awake()
    {
        Global.uiMsgReceive = this;
        Global.mUIReceive = gameObject;

        mDeals[UI_SHORTCUTBAR] = new UIDeal_SHORTCUTBAR();
        mDeals[UI_UPDATE_SHORTCUTBAR] = new UIDeal_UPDATE_SHORTCUTBAR();
    }

    public void uiToui(Msgparam msg)
    {
        if (msg.msgType == UI_TIP)
        {
            mTipLabel.text = (string)msg.param;
            mTipLabel.gameObject.SetActive(true);
            return;
        }

        IMsgDeal deal;
        if (mDeals.TryGetValue(msg.msgType, out deal))
        {
            deal.Deal(msg);
        }
    }
}

public class GuidePanel : MonoBehaviour
{
    public void CloseGuide(bool close)
    {
        gameObject.SetActive(!close);
    }
}

/// <summary>
/// The hotkey bar; OpenHotkey shows or hides it.
/// </summary>
public class HotKey : MonoBehaviour
{
    public bool OpenHotkey
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }
}

public class GameCameraEffect : MonoBehaviour
{
    public bool showLoading;
}

public class LittleMap : MonoBehaviour
{
    // The merchant's menu may open while this is above 0.
    public int mSiHuoTime;
    // The offline-experience menu shows a tip while this is above 0.
    public static int OffDeadTime;
}
