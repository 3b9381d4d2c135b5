/*
 * Carries requests to open or close a full-shield window through the UI message system.
 * FullShieldWindowMsg packs the menu, submenu, parameter and optional FullShieldOption settings.
 * UIDeal_SHORTCUTBAR then either shows the window with that payload or closes it through the
 * manager on Global.uiMsgReceive.
 */
using UnityEngine;

public class FullShieldWindowMsg
{
	public string menu;
	
	public string submenu;

	public object param;

	public InterSource.Msgparam messageRollBack;

	public FullShieldOption option;

	public FullShieldWindowMsg()
	{}

	public FullShieldWindowMsg(string menu, string submenu, object param)
	{
		this.menu = menu;
		this.submenu = submenu;
		this.param = param;
	}

	/// <summary>
	/// Only this constructor creates an option, so messages built with the other two carry a null
	/// option; the new option keeps its defaults except for the JSON file name.
	/// </summary>
	public FullShieldWindowMsg(string menu, string submeun, object param, string fileName)
	{
		this.menu = menu;
		this.submenu = submeun;
		this.param = param;

		option = new FullShieldOption();
		option.jsonFileName = fileName;
	}
}

public class FullShieldOption
{
	public string jsonFileName;

	public bool showMainList = false;

	public bool hasShiled = true;

	public float scale = 1.0f;
}

public class UIDeal_SHORTCUTBAR : IMsgDeal
{
    public UIDeal_SHORTCUTBAR()
    { }

    public void Deal(InterSource.Msgparam msg)
    {
        UIMsgReceive uiMsgReceiver = Global.uiMsgReceive;
        
        // Direction 0 opens the window and expects msg.param to be a FullShieldWindowMsg,
        // otherwise the cast throws; any other direction closes it and ignores the payload.
        if(msg.msgDirection == 0) {
            uiMsgReceiver.fullShiledMgr.Show((FullShieldWindowMsg)msg.param);
        } else {
			// 收到关闭界面消息
			uiMsgReceiver.fullShiledMgr.Close();
        }
    }
}
