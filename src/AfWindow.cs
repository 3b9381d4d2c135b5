using UnityEngine;

/// <summary>
/// One entry of a menu file. Style names the window ("fullshield" or "little", with "noblackbg" or
/// "noshield" added), and Size is "width*height" for a little window.
/// </summary>
public class AfMenuItem
{
    public string Name;
    public string Style;
    public string Size;
    public string[] SubMenus;
    public int TipCount;
    public int activityKey;
}

/// <summary>
/// One open menu window: its shield, its whole panel with the main list, the submenu buttons and
/// the content. AfWindowMgr makes it from one of its two prefabs.
/// </summary>
public class AfWindow : MonoBehaviour
{
    public string curMainMenu;
    public string curSubMenu;
    public GameObject whole;
    public GameObject shiled;
    public AfMenuContent afContent;
    public AfMenuController afMenuBg;
    public AfSubMenu afSubMenu;
    public Vector2 size;

    private FullShieldWindowMsg mMsg;

    /// <summary>
    /// A message with no option reads the default "menu" file. A file that is missing gives an
    /// empty menu, which contains nothing.
    /// </summary>
    public static FullShieldWindowMsg CheckValid(FullShieldWindowMsg msg, out Menu menu)
    {
        if (msg.option == null)
        {
            msg.option = new FullShieldOption();
            msg.option.jsonFileName = "menu";
        }

        TextAsset json = Resources.Load(msg.option.jsonFileName, typeof(TextAsset)) as TextAsset;
        menu = json != null ? new JsonParse().Parse<Menu>(json.text) : new Menu();
        return msg;
    }

    public void Show(FullShieldWindowMsg msg, Menu menu)
    {
        mMsg = msg;
        AfMenuItem item = menu.Get(msg.menu);

        curMainMenu = msg.menu;
        curSubMenu = msg.submenu;
        if (string.IsNullOrEmpty(curSubMenu) && item.SubMenus != null && item.SubMenus.Length > 0)
        {
            curSubMenu = item.SubMenus[0];
        }

        shiled.SetActive(msg.option.hasShiled);
        whole.transform.localScale = msg.option.scale * Vector3.one;

        if (afMenuBg != null && msg.option.showMainList && !menu.nolist)
        {
            afMenuBg.Show(menu);
        }
        if (afSubMenu != null && item.SubMenus != null)
        {
            afSubMenu.Show(item.SubMenus);
        }
        afContent.Show(curMainMenu, curSubMenu, msg.param);
    }

    public Transform GetBtnTransform(string name)
    {
        return afMenuBg != null ? afMenuBg.transform.FindChild(name) : null;
    }

    public Transform GetSubBtnTransform(string name)
    {
        return afSubMenu != null ? afSubMenu.transform.FindChild(name) : null;
    }

    public Transform GetCloseTransform()
    {
        return whole.transform.FindChild("Close");
    }

    public void SetTransparent(float alpha)
    {
        foreach (UIWidget widget in whole.GetComponentsInChildren<UIWidget>(true))
        {
            widget.alpha = alpha;
        }
    }

    public void SetBgTransparent(float alpha)
    {
        shiled.GetComponent<UIWidget>().alpha = alpha;
    }

    public void RealReshape()
    {
        UIWidget widget = whole.GetComponent<UIWidget>();
        widget.width = (int)size.x;
        widget.height = (int)size.y;
    }

    public void UpdateTipCount()
    {
        if (afMenuBg == null)
        {
            return;
        }

        foreach (Transform button in afMenuBg.transform)
        {
            int count;
            AfWindowMgr.GetActivityCount(button.name, out count);
            AfMenuController.SetTip(button, count);
        }
    }

    /// <summary>
    /// Reaches the content only when the message is for the menu shown, and for its submenu when
    /// it names one.
    /// </summary>
    public void UpdateUI(FullShieldUpdateMsg msg)
    {
        if (msg.menu == curMainMenu && (string.IsNullOrEmpty(msg.submenu) || msg.submenu == curSubMenu))
        {
            afContent.gameObject.SendMessage(msg.method, msg.param);
        }
    }

    public void Close()
    {
        CloseWithoutRollback();

        if (mMsg != null && mMsg.messageRollBack != null)
        {
            Global.mUIReceive.SendMessage("uiToui", mMsg.messageRollBack);
        }
    }

    public void CloseWithoutRollback()
    {
        Destroy(gameObject);
    }
}
