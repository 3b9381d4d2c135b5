/*
 * Schedules the game's local notifications through SDKApi: four fixed daily times at start, a call
 * on each pause or resume, and one delayed reminder on quit. Static helpers invoke named static
 * methods on one Java class.
 */
using UnityEngine;

/// <summary>
/// notification in 游戏开服：开启应用缩小到状态栏之后被关闭时，在系统里显示通知
/// paused 为 true 表示缩小到状态栏，为 false 表示返回游戏
/// </summary>
public class AndroidNotification : MonoBehaviour
{
    private const string SUPPORT_CLASS = "com.brivania.library.SupportClass";

    private string mGame;

    // Use this for initialization
    void Start()
    {
        // The product name is the title of every notification added here.
        mGame = Application.productName;

        //添加开机通知
        SendInit(mGame, "混沌魔王再临人世，各路豪杰已在路上，速来除魔夺宝！", 11, 6);
        SendInit(mGame, "武林争霸即将开启！谁能问鼎武林，技压群雄？", 12, 20);
        SendInit(mGame, "巨额经验，熊熊烈火，快来把酒言欢吧！", 12, 30);
        SendInit(mGame, "皇城争霸即将开启！皇城之巅，谁才是真正王者？", 20, 6);
    }

    void SendInit(string title, string message, int hour, int minute)
    {
        SDKApi.addNotifyAt(hour, minute, title, message);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // pauseStatus is true when the app goes to background and false when it returns.
        SDKApi.setNotifyEnabled(pauseStatus);
    }

    void OnApplicationQuit()
    {
        //强制关闭APK时添加离线收益通知
        AddOfflineExpNotify();
    }

    /// <summary>
    /// Add Notify in 7.5 hours for offline exp
    /// </summary>
    void AddOfflineExpNotify()
    {
        SDKApi.clearOnceTimeNotify();
        //添加后台运行离线收益通知
        //一次性添加的通知在一定时间后才会触发，时间通过参数指定，
        //相比addNotifyAt接口，这样的通知对于用户的打扰要少得多
        int durationMinute = 450;
        // 450 minutes is 7.5 hours after quitting.
        SDKApi.addNotifyAfter(mGame, "经验大餐已经备好，是时候上线领取离线经验啦！", durationMinute);
    }

    public static void U3D_SendToLibrary(string method, params object[] args)
    {
        // Each call makes a new Java class handle, disposed by the using block once the static
        // call returns.
        using (AndroidJavaClass supportClass = new AndroidJavaClass(SUPPORT_CLASS))
        {
            supportClass.CallStatic(method, args);
        }
    }

    public static T U3D_GetFromLibrary<T>(string method, params object[] args)
    {
        using (AndroidJavaClass supportClass = new AndroidJavaClass(SUPPORT_CLASS))
        {
            return supportClass.CallStatic<T>(method, args);
        }
    }
}
