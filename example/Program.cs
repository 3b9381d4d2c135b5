/*
 * Drives the example scene through a short session: it builds the scene, listens for mouse events,
 * and steps three frames with the left button pressed and then released. It then asks the UI root
 * to open the menu named on the command line, reports the window manager's current window, and
 * sends a close message. Pause, resume and quit end the run.
 */
using System;
using AFEngine;
using InterSource;
using UnityEngine;

/// <summary>
/// Runs the scene as the player would: a few frames with one click, a menu opened and closed
/// through the UI root as a menu button does, then pause and quit.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // The first argument picks the menu; with none, a fixed default name is used.
        string menu = args.Length > 0 ? args[0] : "聊天";
        ExampleScene scene = ExampleScene.Build();
        MsgDispatch.AddListener("ui18432", type => Console.WriteLine("mouse event " + type));

        EngineHost.Frame(1f / 60);
        EngineHost.SetMouseButton(0, true);
        EngineHost.Frame(1f / 60);
        EngineHost.SetMouseButton(0, false);
        EngineHost.Frame(1f / 60);

        Msgparam open = new Msgparam();
        open.msgType = UIMsgReceive.UI_SHORTCUTBAR;
        open.param = new FullShieldWindowMsg(menu, "", null);
        // Delivered by name to every component on the UI root that has a method called uiToui.
        Global.mUIReceive.SendMessage("uiToui", open);

        AfWindow window = scene.mWindowMgr.curWindow;
        if (window == null)
        {
            Console.WriteLine("no window opened for " + menu);
        }
        else
        {
            Console.WriteLine("opened " + window.curMainMenu + " (" + window.name + "), submenu " + window.curSubMenu);
            Console.WriteLine("  shield shown " + window.shiled.activeSelf + ", alpha " + window.shiled.GetComponent<UIWidget>().alpha);
            Console.WriteLine("  size " + window.whole.GetComponent<UIWidget>().width + "*" + window.whole.GetComponent<UIWidget>().height);
            Print("  main list:", window.afMenuBg);
            Print("  submenus:", window.afSubMenu);
            Console.WriteLine("  content shows " + window.afContent.mMenu + " / " + window.afContent.mSubMenu);

            Msgparam close = new Msgparam();
            close.msgType = UIMsgReceive.UI_SHORTCUTBAR;
            close.msgDirection = 1;
            Global.mUIReceive.SendMessage("uiToui", close);
            Console.WriteLine("closed; window open: " + scene.mWindowMgr.isOpen(menu));
        }

        EngineHost.Pause(true);
        EngineHost.Pause(false);
        EngineHost.Quit();
    }

    static void Print(string title, Component list)
    {
        // Because Object's == treats destroyed objects as null, a destroyed list is skipped as
        // well as a missing one.
        if (list == null)
        {
            return;
        }
        string buttons = title;
        // Enumerating a Transform yields only its direct children, so nested buttons are not
        // listed.
        foreach (Transform button in list.transform)
        {
            buttons += " " + button.name;
        }
        Console.WriteLine(buttons);
    }
}
