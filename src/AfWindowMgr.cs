/*
 * Manages the single current menu window: Show validates a request, filters activity menus by the
 * enabled ids, closes the old window, then builds a full-shield or half-shield window from a
 * prefab and hands it the message. The other members forward queries and updates to curWindow,
 * returning false or null when no window is open. The static helpers map activity menu names to
 * ActivityKey ids and decide, from the "windownid" list in Global.mInterClient.mEnable_Window and
 * several UI flags, which activity menus may be listed and what tip count each shows.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Numeric ids for activity menus; ActivitMenuKey maps menu names to them, and the ids are matched
/// against the "windownid" list and used as keys into mActivityNum and mDisposeFlag. Values are not
/// in declaration order (113 follows 116), so rely on the numbers rather than the ordering.
/// </summary>
public enum ActivityKey
{
	ActivityOnline = 112,
	ActivityEveryDay = 114,
	ActivityUpgrade = 115,
	ActivityYue = 116,
	ActivityHalfMonth = 113,
	ActivityWeek = 117,
	ActivityThreeDays = 118,
	ActivityMonthCard = 119,
	ActivityWarcraftCard = 120,
	ActivityCYCard = 121,
	ActivityMonthDay = 122,
	ActivityReturn = 123,
	ActivityTotalPay = 124,

	ActivityEveryDayRinghtButton = 125,
	ActivityJewel = 126,
	ActivityLevelUpReward = 127,
	ActivityKFKLHB = 128,
	ActivityKFKLLQ = 129,
	ActivityKFKLMRCZ = 130,
	ActivityKFCZJL = 131,
	ActivityKFQQPH = 132,
	ActivitySderOrder = 133,
	ActivitySderWing = 134,
	ActivityChargeGift = 135,
	ActivityGrowFund = 136,
	ActivityHorseRace = 137,
	ActivityEmailNewTips = 138,
	ActivityDayLimitedTime = 139,
	ActivitySevenDayBestChong = 140,
	ActivitySevenDayGift = 141,
	ActivityJubaoBaguaNewTip = 142,
	ActivityEveryDayNew = 143,
	ActivityUpgradeNew = 144,
    ActivityTotalPayNew = 145,
    ActivityQHLB = 146,
	ActivitysevenDayTask = 147,
	ActivitysevenActivity = 148,
    ActivitysChatBox = 149,
    ActivitysLiXian = 150,
	ActivitysShenYiDaLiBao=151,
	ActivitysZuoQiLiBao = 152,
	ActivitysBaoShiLiBao = 153,
    ActivitysChongBiSongShenJie = 154,
    ActivitysPayDan = 155,
	ActivitysHuangCngZhanBa = 156,
}

public class AfWindowMgr : MonoBehaviour
{
    public GameObject fullShieldPref;
    public GameObject halfShieldPref;
    public AfWindow curWindow = null;
    private bool isFullshield = false;
    private static Dictionary<string, int> lu;
    /// <summary>
    /// Scale applied to every window Show creates, except the "选择服务器" and "公告" menus.
    /// </summary>
    private float scaleSize = 1f;

    /// <summary>
    /// When false, Show still closes the current window but opens nothing, except the "选择服务器" menu.
    /// </summary>
    private bool openAbility = true;//操作能力开关
    public void SetOpenAbility(bool openAbility)
    {
        this.openAbility = openAbility;
    }

    /// <summary>
    /// Stores the scale for later windows and rescales an open window at once, unless it is "选择服务器"
    /// or "公告", which keep their own scale.
    /// </summary>
    public void SetScaleSize(float size)
    {
        scaleSize = size;
        if (curWindow != null)
        {
			if(curWindow.curMainMenu == "选择服务器" || curWindow.curMainMenu == "公告")
			{
				return;
			}
			curWindow.transform.localScale = scaleSize * Vector3.one;
        }
    }
    public void CloseGuide()
    {
        Global.uiMsgReceive.GuidePanel.CloseGuide(true);
    }
    public bool isOpen(string menu)
    {
        if (curWindow == null)
        {
            return false;
        }

        if (curWindow.curMainMenu != menu)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// An empty or null current submenu never matches, even when submenu is also empty.
    /// </summary>
    public bool isOpen(string menu, string submenu)
    {
        if (curWindow == null)
        {
            return false;
        }

        if (curWindow.curMainMenu != menu)
        {
            return false;
        }

        if (!string.IsNullOrEmpty(curWindow.curSubMenu) && curWindow.curSubMenu == submenu)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// isFullshield is not reset when a window closes, so the curWindow check keeps a stale flag
    /// from reporting a shield that is gone.
    /// </summary>
    public bool FullshieldShowing()
    {
        if (curWindow == null)
        {
            return false;
        }

        return isFullshield;
    }

    public Transform GetBtnTranform(string btnName)
    {
        if (curWindow != null)
        {
            return curWindow.GetBtnTransform(btnName);
        }

        return null;
    }

    public Transform GetSubBtnTransform(string btnName)
    {
        if (curWindow != null)
        {
            return curWindow.GetSubBtnTransform(btnName);
        }

        return null;
    }

    public Transform GetCloseTransform()
    {
        if (curWindow != null)
        {
            return curWindow.GetCloseTransform();
        }

        return null;
    }

    /// <summary>
    /// Clamps into 0..1 before applying, e.g. 1.5 becomes 1 and -0.2 becomes 0.
    /// </summary>
    public void ChangeTransparent(float value)
    {
        if (value < 0)
        {
            value = 0;
        }
        else if (value > 1)
        {
            value = 1;
        }

        if (curWindow != null)
        {
            curWindow.SetTransparent(value);
        }
    }
    /// <summary>
    /// CheckValid yields the normalized message and its menu; for activity and other menu files
    /// MenuFilter then drops disabled entries, so a disabled menu fails the Contain check and
    /// nothing is opened.
    /// </summary>
    public void Show(FullShieldWindowMsg msg)
    {
        Menu menu;
        FullShieldWindowMsg nmsg = AfWindow.CheckValid(msg, out menu);

        menu = MenuFilter(menu, nmsg.option.jsonFileName);

        if (!menu.Contain(nmsg.menu))
        {
            Debug.Log("error, 菜单未允许打开");
            return;
        }

        // The old window is closed before the openAbility check, so a blocked request still leaves
        // no window open.
        CloseWithoutRollback();

		if(nmsg.menu != "选择服务器" && !this.openAbility)
        {
            return;
        }

        AfMenuItem item = menu.Get(nmsg.menu);
        // An item with no style is treated as a full-shield window.
        if (string.IsNullOrEmpty(item.Style))
        {
            item.Style = "fullshield";
        }

        if (item.Style.Contains("fullshield"))
        {
            isFullshield = true;
            GameObject go = Instantiate(fullShieldPref) as GameObject;
            go.transform.parent = this.transform;
            go.transform.localScale = Vector3.one;

            // The full-shield prefab gets a new AfWindow component whose parts are then wired by
            // InitFullShiled, whereas the half-shield prefab already carries one.
            curWindow = go.AddComponent<AfWindow>();
            InitFullShiled(curWindow);

            // The "noblackbg" style turns off the shield through the message option before Show
            // receives it.
            if (item.Style.Contains("noblackbg"))
            {
                nmsg.option.hasShiled = false;
            }

            // The chat menu disables the hotkey bar. Other full-screen menus enable it only when
            // the target is not dead and no loading effect is showing.
            if (DisplayMap.mTarget != null)
            {
                if (nmsg.menu == "聊天")
                {
                    Global.uiMsgReceive.mHotKey.OpenHotkey = false;
                }
                else
                {
                    if (DisplayMap.mTarget.mState != Action.die && !Global.uiMsgReceive.GameCameraEffect.showLoading)
                    {
                        Global.uiMsgReceive.mHotKey.OpenHotkey = true;
                    }
                }
            }
        }
        else if (item.Style.Contains("little"))
        {
            isFullshield = false;
            GameObject go = Instantiate(halfShieldPref) as GameObject;
            go.transform.parent = this.transform;
            go.transform.localScale = Vector3.one;

            curWindow = go.GetComponent<AfWindow>();
            InitHalfShiled(curWindow, item.Size);

            // The "noshield" style does the same for half-shield windows.
            if (item.Style.Contains("noshield"))
            {
                nmsg.option.hasShiled = false;
            }
        }

		if(nmsg.menu != "选择服务器"  && nmsg.menu != "公告")
		{
			curWindow.transform.localScale = scaleSize * Vector3.one;    
		}
        

        if (nmsg.menu == "聊天")
        {
            //背景变黑
            curWindow.SetBgTransparent(0.8f);
        }

        // Show runs last so the window already has its scale and background when it builds its
        // content.
        curWindow.Show(nmsg, menu);
    }

    /// <summary>
    /// Requires the prefab to have "Whole" and "Shield" at its root and "AfMenuContent", "AfMenuBg"
    /// and "AfSubMenu" under "Whole"; FindChild returns null for a missing child, so GetComponent
    /// then throws. The back-references let the menu background and submenu reach their window.
    /// </summary>
    void InitFullShiled(AfWindow afWindow)
    {
        afWindow.whole = FindChild(afWindow.gameObject, "Whole");
        afWindow.afContent = FindChild(afWindow.whole, "AfMenuContent").GetComponent<AfMenuContent>();
        afWindow.afMenuBg = FindChild(afWindow.whole, "AfMenuBg").GetComponent<AfMenuController>();
        afWindow.afSubMenu = FindChild(afWindow.whole, "AfSubMenu").GetComponent<AfSubMenu>();
        afWindow.shiled = FindChild(afWindow.gameObject, "Shield");

        afWindow.afMenuBg.afFullShield = afWindow;
        afWindow.afSubMenu.afFullShiled = afWindow;
    }

    /// <summary>
    /// Size is "W*H", e.g. "800*600" gives (800, 600); int.Parse throws on non-numeric parts and a
    /// value without '*' has no sizes[1]. An empty size falls back to 920 by 630, and RealReshape
    /// applies either one.
    /// </summary>
    void InitHalfShiled(AfWindow afWindow, string size)
    {
        if (!string.IsNullOrEmpty(size))
        {
            string[] sizes = size.Split(new char[] { '*' });
            int w = int.Parse(sizes[0]);
            int h = int.Parse(sizes[1]);

            afWindow.size = new Vector2(w, h);
            afWindow.RealReshape();
        }
        else
        {
            afWindow.size = new Vector2(920, 630);
            afWindow.RealReshape();
        }
    }

    public void UpdateActivitCount()
    {
        if (curWindow != null)
        {
            curWindow.UpdateTipCount();
        }
    }
    /// <summary>
    /// Messages without a menu are dropped before reaching the window.
    /// </summary>
    public void UpdateUI(FullShieldUpdateMsg msg)
    {
        if (msg == null || msg.menu == null)
        {
            return;
        }

        if (curWindow != null)
        {
            curWindow.UpdateUI(msg);
        }
    }

    /// <summary>
    /// Clears curWindow after the window has closed, using its no-rollback path.
    /// </summary>
    public void CloseWithoutRollback()
    {
        if (curWindow != null)
        {
            curWindow.CloseWithoutRollback();
            curWindow = null;
        }
    }
    /// <summary>
    /// curWindow is cleared before window.Close() runs, so anything reached from that call already
    /// sees no open window.
    /// </summary>
    public void Close()
    {
        if (curWindow != null)
        {
            AfWindow window = curWindow;
            curWindow = null;
            window.Close();
        }
    }

    public static GameObject FindChild(GameObject obj, string name)
    {
        Transform t = obj.transform.FindChild(name);
        if (t != null)
        {
            return t.gameObject;
        }

        return null;
    }

    /// <summary>
    /// Returns false with key 0 for unlisted names. Some names map to the newer ids, e.g. "每日签到"
    /// gives 143 (ActivityEveryDayNew), not 114.
    /// </summary>
    public static bool ActivitMenuKey(string name, out int key)
    {
        bool bRet = false;
        key = 0;

        switch (name)
        {
            case "在线奖励":
                key = (int)ActivityKey.ActivityOnline;
                bRet = true;
                break;
		case "每日签到":
			key = (int)ActivityKey.ActivityEveryDayNew;
			bRet = true;
			break;
				case "等级礼包":
			key = (int)ActivityKey.ActivityUpgradeNew;
			bRet = true;
			break;
		case "累充豪礼":
			key = (int)ActivityKey.ActivityTotalPayNew;
				bRet = true;
				break;
		case "七日豪礼":
			key = (int)ActivityKey.ActivitySevenDayGift;
				bRet = true;
				break;
		case "聚宝八卦":
			key = (int)ActivityKey.ActivityJubaoBaguaNewTip;
			bRet = true;
			break;
		case "开服活动":
			// 201 is not an ActivityKey value; it only has to match an entry in the enabled id
			// list.
			key = 201;
			bRet = true;
			break;
		case "限时活动":
            key = (int)ActivityKey.ActivityDayLimitedTime;
			bRet = true;
            break;
        case "邮件":
			key = (int)ActivityKey.ActivityEmailNewTips;
            bRet = true;
            break;
        case "首充礼包":
			key = (int)ActivityKey.ActivityChargeGift;
			bRet = true;
			break;
		case "强化礼包":
			key = (int)ActivityKey.ActivityQHLB;
			bRet = true;
			break;
		case "珠光宝气":
			key = (int)ActivityKey.ActivityJewel;
			bRet = true;
			break;
		case "至尊会员":
			key = (int)ActivityKey.ActivityMonthCard;
			bRet = true;
			break;
		case "黄金武器":
            key = (int)ActivityKey.ActivityWarcraftCard;
			bRet = true;
			break;
		case "终极技能":
            key = (int)ActivityKey.ActivityCYCard;
			bRet = true;
			break;
		case "成长基金":
			key = (int)ActivityKey.ActivityGrowFund;
			bRet = true;
			break;
		case "千万富翁":
			key = (int)ActivityKey.ActivityReturn;
			bRet = true;
			break;
		case "七日充值":
			key = (int)ActivityKey.ActivitySevenDayBestChong;
			bRet = true;
			break;
		case "活跃度":
			key = (int)ActivityKey.ActivitysevenActivity;
			bRet = true;
			break;
		case "每日活动":
			key = (int)ActivityKey.ActivitysevenDayTask;
			bRet = true;
			break;
		case "离线经验":
            key = (int)ActivityKey.ActivitysLiXian;
			bRet = true;
			break;
		case "神翼大礼包":
			key = (int)ActivityKey.ActivitysShenYiDaLiBao;
			bRet = true;
			break;
		case"坐骑大礼包":
			key = (int)ActivityKey.ActivitysZuoQiLiBao;
			bRet = true;
			break;
		case "宝石大礼包":
			key = (int)ActivityKey.ActivitysBaoShiLiBao;
			bRet = true;
			break;
		case "充值送神戒":
			key = (int)ActivityKey.ActivitysChongBiSongShenJie;
			bRet = true;
			break;
		case "皇城争霸":
			key = (int)ActivityKey.ActivitysHuangCngZhanBa;
			bRet = true;
			break;
			
        }

        return bRet;
    }

    /// <summary>
    /// Builds a throwaway AfMenuItem so the item overload of CheckActivityMenuValid can fill
    /// TipCount. It requires the "windownid" entry even for menus such as "离线经验" that ignore the id
    /// list. E.g. "离线经验" with OffDeadTime above 0 returns true with count 1.
    /// </summary>
    public static bool GetActivityCount(string name, out int count)
    {
        lock (Global.mInterClient.mEnable_Window)
        {
            if (Global.mInterClient.mEnable_Window.ContainsKey("windownid"))
            {
                List<int> keys = Global.mInterClient.mEnable_Window["windownid"] as List<int>;

                AfMenuItem menuItem = new AfMenuItem();
                menuItem.Name = name;
                bool bValid = CheckActivityMenuValid(menuItem, keys);
                if (bValid)
                {
                    count = menuItem.TipCount;
                    return true;
                }
            }
        }

        count = 0;
        return false;
    }

    /// <summary>
    /// Decides whether an item may be listed and sets its TipCount. "离线经验", "日常任务" and "我要变强"
    /// always pass, "激活码" and "私货商人" depend on flags, and other names need a mapped key. "邮件"
    /// passes whenever mapped, taking mEmailNum as its count.
    /// </summary>
    private static bool CheckActivityMenuValid(AfMenuItem menuItem, List<int> validKeys)
    {
        string menuName = menuItem.Name;

        if(menuName == "离线经验")
        {
            if(LittleMap.OffDeadTime > 0)
            {
                menuItem.TipCount = 1;
            }
            else
            {
                menuItem.TipCount = 0;
            }
            return true;
        }
        else if (menuName == "激活码")
        {
            if (UIMsgReceive.ShowJHM)
            {
                return true;
            }
            return false;
        }
		else if(menuName == "日常任务")
		{
			return true;
		}
        else if(menuName == "我要变强")
        {
            return true;
        }
        else if (menuName == "私货商人")
        {
            if(Global.uiMsgReceive.littleMap.mSiHuoTime > 0)
            {
                return true;
            }

            return false; 
        }
        else{
			int key = 0;
			bool bValid = ActivitMenuKey(menuName, out key);
			if (!bValid)
			{
				return false;
			}
			if(menuName == "邮件")
			{
                menuItem.TipCount = Global.uiMsgReceive.mEmailNum;
                menuItem.activityKey = key;
                return true;
			}
			else if (validKeys.Contains(key))
			{
				// The count is used only when both dictionaries hold the key; e.g. for "在线奖励"
				// (112) enabled but absent from mDisposeFlag, TipCount is 0.
				if (Global.uiMsgReceive.mActivityNum.ContainsKey(key) &&
					Global.uiMsgReceive.mDisposeFlag.ContainsKey(key))
				{
					menuItem.TipCount = Global.uiMsgReceive.mActivityNum[key];
				}
				else
				{
					menuItem.TipCount = 0;
				}
                menuItem.activityKey = key;
				return true;
			}
		}

        return false;
    }

    public static bool CouldOpenActivityMenu(string menuName)
    {
        List<int>keys = Global.mInterClient.mEnable_Window["windownid"] as List<int>;
        return CheckActivityMenuValid(menuName, keys);
    }

	/// <summary>
	/// Same rules as the item overload without setting counts, except that "活跃度" always passes
	/// here, while "离线经验" and "邮件" pass only when their key is in validKeys.
	/// </summary>
	public static bool CheckActivityMenuValid(string menuName, List<int> validKeys)
	{

        if (menuName == "激活码")
        {
            if (UIMsgReceive.ShowJHM)
            {
                return true;
            }
            return false;
        }
        else if(menuName == "活跃度")
		{
			return true;
		}
		else if(menuName == "日常任务")
		{
			return true;
		}
        else if (menuName == "我要变强")
        {
            return true;
        }
        else if (menuName == "私货商人")
        {
            if (Global.uiMsgReceive.littleMap.mSiHuoTime > 0)
            {
                return true;
            }

            return false;
        }
        else
        {
			int key = 0;
			bool bValid = ActivitMenuKey(menuName, out key);
			if (!bValid)
			{
				return false;
			}
			if (validKeys.Contains(key))
			{
				return true;
			}
		}

		return false;
	}

    /// <summary>
    /// Only "menu_activity" and "menu_others" are filtered; the given Menu's array is replaced in
    /// place, null entries are dropped, and if "windownid" is absent the menu ends with an empty
    /// array. Overload resolution picks the AfMenuItem version of CheckActivityMenuValid, so tip
    /// counts are filled as a side effect.
    /// </summary>
    public static Menu MenuFilter(Menu menu, string jsonFile)
    {
        if(jsonFile == "menu_activity" || jsonFile == "menu_others")
        {
            List<AfMenuItem> validMenus = new List<AfMenuItem>();
            lock (Global.mInterClient.mEnable_Window)
            {
                if (Global.mInterClient.mEnable_Window.ContainsKey("windownid"))
                {
                    List<int> keys = Global.mInterClient.mEnable_Window["windownid"] as List<int>;
                    for (int i = 0; i < menu.menus.Length; i++)
                    {
                        bool bValid = menu.menus[i] != null && CheckActivityMenuValid(menu.menus[i], keys);
                        if (bValid) validMenus.Add(menu.menus[i]);
                    }
                }
            }
            menu.menus = validMenus.ToArray();
        }

        return menu;
    }

    /// <summary>
    /// Filters each element in place and returns the same array.
    /// </summary>
    public static Menu[] MenuFilter(Menu[] menus, string jsonFile)
    {
        for (int i = 0; i < menus.Length; i++)
        {
            menus[i] = MenuFilter(menus[i], jsonFile);
        }

        return menus;
    }
}
