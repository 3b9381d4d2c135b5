/// <summary>
/// The device SDK's calls, each sent by name to the Java support library.
/// </summary>
public class SDKApi
{
    public static void addNotifyAt(int hour, int minute, string title, string message)
    {
        AndroidNotification.U3D_SendToLibrary("addNotifyAt", hour, minute, title, message);
    }

    public static void setNotifyEnabled(bool enabled)
    {
        AndroidNotification.U3D_SendToLibrary("setNotifyEnabled", enabled);
    }

    public static void clearOnceTimeNotify()
    {
        AndroidNotification.U3D_SendToLibrary("clearOnceTimeNotify");
    }

    public static void addNotifyAfter(string title, string message, int durationMinute)
    {
        AndroidNotification.U3D_SendToLibrary("addNotifyAfter", title, message, durationMinute);
    }
}

/// <summary>
/// Values that the device SDK holds, asked for by key.
/// </summary>
public class Recieve
{
    public static string GetSDKValue(string key)
    {
        return AndroidNotification.U3D_GetFromLibrary<string>("GetSDKValue", key);
    }
}
