// Stand-in for the Java bridge to the Android UnityPlayerActivity (AndroidJavaClass calls):
// there is no Java side here, so a call is logged and "quit" ends the application.
using UnityEngine;

public static class AndroidFuction
{
    public static T CallUnityPlayerActivityMethod<T>(string method, params object[] args)
    {
        LogModule.DebugLog("UnityPlayerActivity." + method);
        if (method == "quit")
        {
            Application.Quit();
        }
        return default(T);
    }
}
