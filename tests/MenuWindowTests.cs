/*
 * Opens, refuses, updates and closes full-shield windows through the same UI message path that
 * SceneTest.Send uses. It checks the current window, its shield, size and scale, the main-list
 * buttons with their tip counts, and the static menu rules in AfWindowMgr. Whether an activity
 * menu may open depends on the list stored under "windownid" in mEnable_Window, on counters in
 * Global.uiMsgReceive and on a few static flags. EnableWindows sets that list, and Load parses a
 * menu resource with JsonParse.
 */
using System.Collections.Generic;
using System.Linq;
using InterSource;
using UnityEngine;
using Xunit;

public class MenuWindowTests : SceneTest
{
    static void EnableWindows(params int[] keys)
    {
        Global.mInterClient.mEnable_Window["windownid"] = new List<int>(keys);
    }

    static Menu Load(string file)
    {
        return new JsonParse().Parse<Menu>((Resources.Load(file, typeof(TextAsset)) as TextAsset).text);
    }

    [Fact]
    public void OpenChatByMessage()
    {
        DisplayMap.mTarget = new GameObject("target").AddComponent<DisplayObjectPlayer>();
        Global.uiMsgReceive.mHotKey.OpenHotkey = true;

        // Opening chat selects its first submenu, shows the full shield with a 0.8 alpha shield,
        // turns the hotkey off and parents the window to the manager.
        Open("聊天");

        AfWindow window = Mgr.curWindow;
        Assert.Equal("聊天", window.curMainMenu);
        Assert.Equal("综合", window.curSubMenu);
        Assert.True(Mgr.FullshieldShowing());
        Assert.True(window.shiled.activeSelf);
        Assert.Equal(0.8f, window.shiled.GetComponent<UIWidget>().alpha);
        Assert.False(Global.uiMsgReceive.mHotKey.OpenHotkey);
        Assert.NotNull(Mgr.GetSubBtnTransform("私聊"));
        Assert.Equal("综合", window.afContent.mSubMenu);
        Assert.Same(Mgr.transform, window.transform.parent);
    }

    [Fact]
    public void LittleWindowsTakeTheirSize()
    {
        EnableWindows();
        // The scale is set before any window opens. Only the third window, from menu_others, takes
        // it; server selection and the notice keep scale one.
        Mgr.SetScaleSize(0.5f);

        Open("选择服务器");
        Assert.False(Mgr.FullshieldShowing());
        // Each little window has its own fixed whole-widget size: 800 by 560 here, 920 by 630 for
        // the notice and 640 wide for 离线经验.
        Assert.Equal(800, Mgr.curWindow.whole.GetComponent<UIWidget>().width);
        Assert.Equal(560, Mgr.curWindow.whole.GetComponent<UIWidget>().height);
        Assert.Equal(Vector3.one, Mgr.curWindow.transform.localScale);

        Open("公告");
        Assert.Equal(920, Mgr.curWindow.whole.GetComponent<UIWidget>().width);
        Assert.Equal(630, Mgr.curWindow.whole.GetComponent<UIWidget>().height);
        Assert.False(Mgr.curWindow.shiled.activeSelf);
        Assert.Equal(Vector3.one, Mgr.curWindow.transform.localScale);

        Open("离线经验", "menu_others");
        Assert.Equal(640, Mgr.curWindow.whole.GetComponent<UIWidget>().width);
        Assert.Equal(0.5f * Vector3.one, Mgr.curWindow.transform.localScale);
    }

    [Fact]
    public void StyleFlagsAndTheDefaultStyle()
    {
        EnableWindows();

        // The full shield shows for both windows. Only 日常任务 turns on its own shield, at alpha 1
        // rather than chat's 0.8.
        Open("我要变强", "menu_others");
        Assert.True(Mgr.FullshieldShowing());
        Assert.False(Mgr.curWindow.shiled.activeSelf);

        Open("日常任务", "menu_others");
        Assert.True(Mgr.FullshieldShowing());
        Assert.True(Mgr.curWindow.shiled.activeSelf);
        Assert.Equal(1f, Mgr.curWindow.shiled.GetComponent<UIWidget>().alpha);
    }

    [Fact]
    public void HotkeyFollowsTheTargetAndLoading()
    {
        EnableWindows();
        HotKey hotKey = Global.uiMsgReceive.mHotKey;
        hotKey.OpenHotkey = false;

        // The hotkey comes on only with a living target and no loading screen. Each of the first
        // three opens lacks one of these.
        Open("日常任务", "menu_others");
        Assert.False(hotKey.OpenHotkey);

        DisplayMap.mTarget = new GameObject("target").AddComponent<DisplayObjectPlayer>();
        DisplayMap.mTarget.mState = Action.die;
        Open("日常任务", "menu_others");
        Assert.False(hotKey.OpenHotkey);

        DisplayMap.mTarget.mState = Action.run;
        Global.uiMsgReceive.GameCameraEffect.showLoading = true;
        Open("日常任务", "menu_others");
        Assert.False(hotKey.OpenHotkey);

        Global.uiMsgReceive.GameCameraEffect.showLoading = false;
        Open("日常任务", "menu_others");
        Assert.True(hotKey.OpenHotkey);
    }

    [Fact]
    public void RefusedMenusLeaveTheOpenWindow()
    {
        Open("聊天");
        AfWindow chat = Mgr.curWindow;

        // Each of these is refused and leaves chat open: an unknown menu, an activity with no
        // stored list, a missing menu file, and 每日签到, whose key 143 is not in a list that holds
        // only 112.
        Open("没有的菜单");
        Open("在线奖励", "menu_activity");
        Open("聊天", "no_such_file");
        EnableWindows(112);
        Open("每日签到", "menu_activity");
        Assert.Same(chat, Mgr.curWindow);

        // An allowed activity replaces chat and destroys its window.
        Open("在线奖励", "menu_activity");
        Assert.True(Mgr.isOpen("在线奖励"));
        Assert.True(chat == null);
    }

    [Fact]
    public void WithoutOpenAbilityOnlyServerSelectionOpens()
    {
        Open("聊天");
        Mgr.SetOpenAbility(false);

        // With open ability off, the notice does not open and no window is left current. Server
        // selection still opens.
        Open("公告");
        Assert.Null(Mgr.curWindow);

        Open("选择服务器");
        Assert.True(Mgr.isOpen("选择服务器"));
    }

    [Fact]
    public void MainListButtonsCarryTheirTipCounts()
    {
        EnableWindows(112, 143);
        Global.uiMsgReceive.mActivityNum[112] = 3;
        Global.uiMsgReceive.mDisposeFlag[112] = true;
        FullShieldWindowMsg msg = new FullShieldWindowMsg("在线奖励", "", null, "menu_activity");
        msg.option.showMainList = true;
        msg.option.scale = 0.9f;
        Send(UIMsgReceive.UI_SHORTCUTBAR, msg);

        // Key 112 has a count of 3 and its dispose flag set, so its tip shows 3. 每日签到 has no count
        // and hides its tip, and 等级礼包 gets no button at all.
        Transform tip = Mgr.GetBtnTranform("在线奖励").FindChild("Tip");
        Assert.Equal("3", tip.GetComponent<UILabel>().text);
        Assert.True(tip.gameObject.activeSelf);
        Assert.False(Mgr.GetBtnTranform("每日签到").FindChild("Tip").gameObject.activeSelf);
        Assert.Null(Mgr.GetBtnTranform("等级礼包"));
        // option.scale is applied to the whole object, not to the window root.
        Assert.Equal(0.9f * Vector3.one, Mgr.curWindow.whole.transform.localScale);

        Global.uiMsgReceive.mActivityNum[112] = 0;
        Global.uiMsgReceive.mEmailNum = 2;
        // UpdateActivitCount rereads the counters onto the existing buttons. A zero count hides
        // the tip, and the email count fills the 邮件 tip.
        Mgr.UpdateActivitCount();
        Assert.False(tip.gameObject.activeSelf);
        Assert.Equal("2", Mgr.GetBtnTranform("邮件").FindChild("Tip").GetComponent<UILabel>().text);

        msg = new FullShieldWindowMsg("日常任务", "", null, "menu_others");
        msg.option.showMainList = true;
        Send(UIMsgReceive.UI_SHORTCUTBAR, msg);
        Assert.Null(Mgr.GetBtnTranform("日常任务"));
    }

    [Fact]
    public void CloseByMessageSendsTheRollback()
    {
        FullShieldWindowMsg msg = new FullShieldWindowMsg("聊天", "", null);
        msg.messageRollBack = new Msgparam { msgType = UIMsgReceive.UI_SHORTCUTBAR, param = new FullShieldWindowMsg("公告", "", null) };
        Send(UIMsgReceive.UI_SHORTCUTBAR, msg);
        AfWindow window = Mgr.curWindow;

        // Direction 1 with a null param closes the current window. Its rollback message then opens
        // the notice.
        Send(UIMsgReceive.UI_SHORTCUTBAR, null, 1);

        Assert.True(window == null);
        Assert.Equal("公告", Mgr.curWindow.curMainMenu);
        Assert.True(Mgr.isOpen("公告"));
    }

    [Fact]
    public void CloseWithoutRollbackSendsNone()
    {
        FullShieldWindowMsg msg = new FullShieldWindowMsg("聊天", "", null);
        msg.messageRollBack = new Msgparam { msgType = UIMsgReceive.UI_TIP, param = "back" };
        Send(UIMsgReceive.UI_SHORTCUTBAR, msg);
        Open("公告");
        AfWindow window = Mgr.curWindow;

        // The notice is current at this point. Closing it this way sends no rollback, so the tip
        // label stays hidden.
        Mgr.CloseWithoutRollback();

        Assert.True(window == null);
        Assert.False(Global.uiMsgReceive.mTipLabel.gameObject.activeSelf);
    }

    [Fact]
    public void UpdateReachesOnlyTheOpenContent()
    {
        Open("聊天");
        Recorder content = Mgr.curWindow.afContent.gameObject.AddComponent<Recorder>();

        // An update reaches the content, as Refresh with its param, only when it names the open
        // menu with an empty or current submenu. Another submenu, another menu, a null menu or a
        // null message is dropped.
        Send(UIMsgReceive.UI_UPDATE_SHORTCUTBAR, new FullShieldUpdateMsg("聊天", "", "Refresh", 1));
        Send(UIMsgReceive.UI_UPDATE_SHORTCUTBAR, new FullShieldUpdateMsg("聊天", "综合", "Refresh", 2));
        Send(UIMsgReceive.UI_UPDATE_SHORTCUTBAR, new FullShieldUpdateMsg("聊天", "世界", "Refresh", 3));
        Send(UIMsgReceive.UI_UPDATE_SHORTCUTBAR, new FullShieldUpdateMsg("公告", "", "Refresh", 4));
        Send(UIMsgReceive.UI_UPDATE_SHORTCUTBAR, new FullShieldUpdateMsg(null, "", "Refresh", 5));
        Send(UIMsgReceive.UI_UPDATE_SHORTCUTBAR, null);

        Assert.Equal(new[] { "Refresh 1", "Refresh 2" }, content.mCalls);
    }

    [Fact]
    public void AskAndAdjustTheOpenWindow()
    {
        Assert.False(Mgr.isOpen("聊天"));
        Assert.False(Mgr.FullshieldShowing());
        Assert.Null(Mgr.GetCloseTransform());

        Open("聊天");
        Assert.True(Mgr.isOpen("聊天"));
        Assert.True(Mgr.isOpen("聊天", "综合"));
        Assert.False(Mgr.isOpen("聊天", "世界"));
        // Chat has no main-list buttons, so even its own name finds none.
        Assert.Null(Mgr.GetBtnTranform("聊天"));
        Assert.Equal("Close", Mgr.GetCloseTransform().name);

        Mgr.SetScaleSize(0.5f);
        Assert.Equal(0.5f * Vector3.one, Mgr.curWindow.transform.localScale);

        UIWidget[] widgets = Mgr.curWindow.whole.GetComponentsInChildren<UIWidget>(true);
        // Alpha is clamped to 0..1 on every widget under the whole object, inactive ones included.
        Mgr.ChangeTransparent(1.4f);
        Assert.All(widgets, w => Assert.Equal(1f, w.alpha));
        Mgr.ChangeTransparent(-0.2f);
        Assert.All(widgets, w => Assert.Equal(0f, w.alpha));

        Mgr.CloseGuide();
        Assert.False(Global.uiMsgReceive.GuidePanel.gameObject.activeSelf);
    }

    [Fact]
    public void NoticeKeepsItsScaleAndHasNoSubmenu()
    {
        Open("公告");
        Mgr.SetScaleSize(0.5f);

        // The notice ignores the scale size. It has no submenu, so even an empty submenu name does
        // not match.
        Assert.Equal(Vector3.one, Mgr.curWindow.transform.localScale);
        Assert.True(Mgr.isOpen("公告"));
        Assert.False(Mgr.isOpen("公告", ""));
        Assert.Null(Mgr.GetSubBtnTransform("综合"));
    }

    [Fact]
    public void ActivityKeysAndCounts()
    {
        int key;
        // Menu names map to fixed keys. A name that is not an activity returns false with key 0.
        Assert.True(AfWindowMgr.ActivitMenuKey("每日签到", out key));
        Assert.Equal(143, key);
        Assert.True(AfWindowMgr.ActivitMenuKey("开服活动", out key));
        Assert.Equal(201, key);
        Assert.False(AfWindowMgr.ActivitMenuKey("聊天", out key));
        Assert.Equal(0, key);

        int count;
        // 邮件 counts only once a list is stored, and then reports mEmailNum.
        Assert.False(AfWindowMgr.GetActivityCount("邮件", out count));
        EnableWindows(112);
        Global.uiMsgReceive.mEmailNum = 4;
        Assert.True(AfWindowMgr.GetActivityCount("邮件", out count));
        Assert.Equal(4, count);

        Global.uiMsgReceive.mActivityNum[112] = 2;
        Assert.True(AfWindowMgr.GetActivityCount("在线奖励", out count));
        Assert.Equal(0, count);
        // 在线奖励 reports 0 until its dispose flag is set. 每日签到 fails without 143 in the list, and
        // 离线经验 reports 1 once OffDeadTime is 5.
        Global.uiMsgReceive.mDisposeFlag[112] = true;
        Assert.True(AfWindowMgr.GetActivityCount("在线奖励", out count));
        Assert.Equal(2, count);

        Assert.False(AfWindowMgr.GetActivityCount("每日签到", out count));
        LittleMap.OffDeadTime = 5;
        Assert.True(AfWindowMgr.GetActivityCount("离线经验", out count));
        Assert.Equal(1, count);
    }

    [Fact]
    public void SpecialMenusFollowTheirOwnFlags()
    {
        EnableWindows();
        // These three open even with an empty list, while 离线经验 needs OffDeadTime. 激活码 follows
        // ShowJHM, and 私货商人 follows mSiHuoTime.
        Assert.True(AfWindowMgr.CouldOpenActivityMenu("活跃度"));
        Assert.True(AfWindowMgr.CouldOpenActivityMenu("日常任务"));
        Assert.True(AfWindowMgr.CouldOpenActivityMenu("我要变强"));
        Assert.False(AfWindowMgr.CouldOpenActivityMenu("离线经验"));

        Assert.False(AfWindowMgr.CouldOpenActivityMenu("激活码"));
        UIMsgReceive.ShowJHM = true;
        Assert.True(AfWindowMgr.CouldOpenActivityMenu("激活码"));

        Assert.False(AfWindowMgr.CouldOpenActivityMenu("私货商人"));
        Global.uiMsgReceive.littleMap.mSiHuoTime = 10;
        Assert.True(AfWindowMgr.CouldOpenActivityMenu("私货商人"));

        // 邮件 is valid with 138 in the list but not with 112. Chat is refused.
        Assert.True(AfWindowMgr.CheckActivityMenuValid("邮件", new List<int> { 138 }));
        Assert.False(AfWindowMgr.CheckActivityMenuValid("邮件", new List<int> { 112 }));
        Assert.False(AfWindowMgr.CheckActivityMenuValid("聊天", new List<int> { 112 }));
    }

    [Fact]
    public void MenuFilterKeepsOnlyValidItems()
    {
        // Before any list is stored, menu_others filters down to nothing.
        Assert.Equal(3, AfWindowMgr.MenuFilter(Load("menu"), "menu").menus.Length);
        Assert.Empty(AfWindowMgr.MenuFilter(Load("menu_others"), "menu_others").menus);

        EnableWindows(112);
        // The array overload filters each file and gives the kept items their activity key, 112
        // for 在线奖励.
        Menu[] menus = AfWindowMgr.MenuFilter(new[] { Load("menu_activity"), Load("menu_others") }, "menu_activity");

        Assert.Equal(new[] { "在线奖励", "邮件", "离线经验" }, menus[0].menus.Select(m => m.Name));
        Assert.Equal(new[] { "离线经验", "日常任务", "我要变强" }, menus[1].menus.Select(m => m.Name));
        Assert.Equal(112, menus[0].menus[0].activityKey);

        // Null entries are dropped.
        Menu withNull = new JsonParse().Parse<Menu>("{\"menus\":[null,{\"Name\":\"日常任务\"}]}");
        Assert.Equal(new[] { "日常任务" }, AfWindowMgr.MenuFilter(withNull, "menu_others").menus.Select(m => m.Name));
    }

    [Fact]
    public void MenuDataParsesAndSearches()
    {
        JsonParse parse = new JsonParse();
        // Get returns the first of the two items named a, the one with a submenu. Contain is false
        // for null and on a Menu with no items.
        Menu menu = parse.Parse<Menu>("{\"title\":\"t\",\"nolist\":true,\"menus\":[null,{\"Name\":\"a\",\"SubMenus\":[\"x\"]},{\"Name\":\"a\"}]}");

        Assert.True(menu.nolist);
        Assert.True(menu.Contain("a"));
        Assert.False(menu.Contain("b"));
        Assert.False(menu.Contain(null));
        Assert.Equal("x", menu.Get("a").SubMenus[0]);
        Assert.Null(menu.Get("b"));
        Assert.False(new Menu().Contain("a"));

        // MapSize survives a round trip through toJson and Parse.
        MapSize size = parse.Parse<MapSize>(parse.toJson(new MapSize("map", "last", new Size(3, 4))));
        Assert.Equal("last", size.lastFindMapName);
        Assert.Equal(4, size.size.h);
    }

    [Fact]
    public void AlertShowsItsTextOnTheTipLabel()
    {
        Global.Alert("背包已满");

        Assert.Equal("背包已满", Global.uiMsgReceive.mTipLabel.text);
        Assert.True(Global.uiMsgReceive.mTipLabel.gameObject.activeSelf);
    }
}
