// Stand-in for the Java bridge to the Android UnityPlayerActivity (AndroidJavaClass calls):
// there is no Java side here, so a call is logged and "quit" ends the application.
using UnityEngine;

public static class AndroidFuction
{
    private static string m_LastMethod = null;

    /// <summary>
    /// The last activity method called.
    /// </summary>
    public static string LastMethod
    {
        get { return m_LastMethod; }
    }

    public static T CallUnityPlayerActivityMethod<T>(string method, params object[] args)
    {
        m_LastMethod = method;
        Debug.Log("UnityPlayerActivity." + method);
        if (method == "quit")
        {
            Application.Quit();
        }
        return default(T);
    }
}
