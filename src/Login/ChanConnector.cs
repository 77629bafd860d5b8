/*
 * Static facade over the channel SDK. Login callbacks, login start, event reports and the
 * read-only channel and platform properties pass straight through to ChannelSdk. It also keeps two
 * login flags, and GetJsonData packs channel, platform, game and device identity with a timestamp
 * into one JSON object.
 */
using System;
using LitJson;
using Sdk;
using UnityEngine;

public static class ChanConnector
{
    /// <summary>
    /// Read by LoginUI to decide whether the user-center button shows; nothing here sets it.
    /// </summary>
    public static bool s_IsLogined = false;
    /// <summary>
    /// True from GameServerLoggedin until OnBackToLoginEnd clears it.
    /// </summary>
    public static bool bGameServerLoggedin = false;

    /// <summary>
    /// LoginUI passes its own handlers in Awake and four nulls in OnDestroy.
    /// </summary>
    public static void RegisterLoginCallbacks(Action<string> onSuccess, Action<string> onFail,
        Action<string> onUserRealNameWithUserType, Action<string> onRealNameInfo)
    {
        ChannelSdk.SetHandler(ChannelSdk.LoginSuccess, onSuccess);
        ChannelSdk.SetHandler(ChannelSdk.LoginFail, onFail);
        ChannelSdk.SetHandler(ChannelSdk.UserRealNameWithUserType, onUserRealNameWithUserType);
        ChannelSdk.SetHandler(ChannelSdk.RealNameInfo, onRealNameInfo);
    }

    public static void StartLogin()
    {
        ChannelSdk.StartLogin();
    }

    public static void RequestRealNameInfo()
    {
        ChannelSdk.RequestRealNameInfo();
    }

    public static void CustomizedEvent(string evt, string a = "", string b = "")
    {
        ChannelSdk.ReportEvent(evt, a, b);
    }

    public static void GameServerListed(string a, string b, string result)
    {
        // The two ids travel as one comma-joined argument, e.g. "3" and "12" become "3,12".
        ChannelSdk.ReportEvent("GameServerListed", a + "," + b, result);
    }

    public static void GameServerLoggedin(string evt)
    {
        bGameServerLoggedin = true;
        ChannelSdk.ReportEvent("GameServerLoggedin", evt);
    }

    public static void OnBackToLoginEnd()
    {
        bGameServerLoggedin = false;
        ChannelSdk.ReportEvent("BackToLoginEnd");
    }

    public static void onLoginSuccess(string account)
    {
        ChannelSdk.ReportLogin(account);
    }

    public static void ExitGame()
    {
        ChannelSdk.Exit();
    }

    public static bool IsYSDKChannel()
    {
        return ChannelSdk.IsYSDK;
    }

    public static bool IsChuJianAnyChannel()
    {
        return ChannelSdk.IsChuJian;
    }

    public static string GetChannelId()
    {
        return ChannelSdk.ChannelId;
    }

    public static int GetPlatformId()
    {
        return ChannelSdk.PlatformId;
    }

    public static string GetPlatformEnName()
    {
        return ChannelSdk.PlatformEnName;
    }

    public static string GetPlatformCnName()
    {
        return ChannelSdk.PlatformCnName;
    }

    public static string GetChannelName()
    {
        return ChannelSdk.ChannelName;
    }

    public static string getChannelData()
    {
        return ChannelSdk.ChannelData;
    }

    public static string getGameId()
    {
        return ChannelSdk.GameId;
    }

    public static string getGameKey()
    {
        return ChannelSdk.GameKey;
    }

    public static JsonData GetJsonData()
    {
        // The time is whole Unix seconds in UTC, stored as a string rather than a number; deviceId
        // comes from Unity's SystemInfo.
        JsonData jd = new JsonData();
        jd["channelId"] = GetChannelId();
        jd["platform"] = GetPlatformEnName();
        jd["gameId"] = getGameId();
        jd["deviceId"] = SystemInfo.deviceUniqueIdentifier;
        jd["time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        return jd;
    }
}
