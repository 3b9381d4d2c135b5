using UnityEngine;

/// <summary>
/// The window's main list: a button for each item of the menu.
/// </summary>
public class AfMenuController : MonoBehaviour
{
    public AfWindow afFullShield;

    public void Show(Menu menu)
    {
        foreach (AfMenuItem item in menu.menus)
        {
            if (item != null)
            {
                AddButton(transform, item.Name, item.TipCount);
            }
        }
    }

    /// <summary>
    /// A button is a child named after its item, with a label of the name and a "Tip" label of its
    /// count.
    /// </summary>
    public static Transform AddButton(Transform parent, string name, int tipCount)
    {
        GameObject button = new GameObject(name);
        button.transform.parent = parent;
        button.AddComponent<UILabel>().text = name;

        GameObject tip = new GameObject("Tip");
        tip.transform.parent = button.transform;
        tip.AddComponent<UILabel>();

        SetTip(button.transform, tipCount);
        return button.transform;
    }

    /// <summary>
    /// The tip shows only a count above 0.
    /// </summary>
    public static void SetTip(Transform button, int count)
    {
        UILabel tip = button.FindChild("Tip").GetComponent<UILabel>();
        tip.text = count.ToString();
        tip.gameObject.SetActive(count > 0);
    }
}

/// <summary>
/// The window's submenu buttons.
/// </summary>
public class AfSubMenu : MonoBehaviour
{
    public AfWindow afFullShiled;

    public void Show(string[] subMenus)
    {
        foreach (string name in subMenus)
        {
            AfMenuController.AddButton(transform, name, 0);
        }
    }
}

/// <summary>
/// The window's content: which menu, submenu and param it shows. The panels on its object take
/// the window's updates by SendMessage.
/// </summary>
public class AfMenuContent : MonoBehaviour
{
    public string mMenu;
    public string mSubMenu;
    public object mParam;

    public void Show(string menu, string submenu, object param)
    {
        mMenu = menu;
        mSubMenu = submenu;
        mParam = param;
    }
}
