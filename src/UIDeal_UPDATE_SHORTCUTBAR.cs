/*
 * Forwards the FullShieldUpdateMsg payload to the manager's UpdateUI; other payload types throw
 * InvalidCastException.
 */
using UnityEngine;

public class UIDeal_UPDATE_SHORTCUTBAR : IMsgDeal
{
	public UIDeal_UPDATE_SHORTCUTBAR()
	{}
	
	public void Deal(InterSource.Msgparam msg)
	{
		UIMsgReceive uiMsgReceiver = Global.uiMsgReceive;
		
		uiMsgReceiver.fullShiledMgr.UpdateUI((FullShieldUpdateMsg)msg.param);
	}
}
