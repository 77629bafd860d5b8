// Stand-in for the channel sign-in SDK (the operator's native library): StartLogin answers with the success JSON
// built from the launch settings (account=NAME, pf=, underage=, visitor=1, usertype=...) or the failure JSON when
// sdkfail=1. Answers reach the game's handlers on the next frame.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Sdk
{
    public static class ChannelSdk
    {
        public const string LoginSuccess = "LoginSuccess";
        public const string LoginFail = "LoginFail";
        public const string RealNameInfo = "RealNameInfo";
        public const string UserRealNameWithUserType = "UserRealNameWithUserType";

        private static readonly Dictionary<string, Action<string>> s_Handlers = new Dictionary<string, Action<string>>();
        private static readonly List<(string Callback, string Payload, int Frame)> s_Pending = new List<(string, string, int)>();
        private static ChannelSdkPump s_Pump;
        private static int s_SessionCount;

        public static string ChannelId { get { return LaunchSettings.Get("channel", "0"); } }
        public static int PlatformId { get { return LaunchSettings.GetInt("platformid", 0); } }
        public static string PlatformEnName { get { return LaunchSettings.Get("platformen", "desktop"); } }
        public static string PlatformCnName { get { return LaunchSettings.Get("platformcn", "桌面"); } }
        public static string ChannelName { get { return LaunchSettings.Get("channelname", "official"); } }
        public static string ChannelData { get { return LaunchSettings.Get("channeldata", ""); } }
        public static string GameId { get { return LaunchSettings.Get("gameid", "1"); } }
        public static string GameKey { get { return LaunchSettings.Get("gamekey", ""); } }
        public static bool IsYSDK { get { return LaunchSettings.Get("ysdk", "0") == "1"; } }
        public static bool IsChuJian { get { return LaunchSettings.Get("chujian", "0") == "1"; } }

        public static void SetHandler(string callback, Action<string> handler)
        {
            if (handler == null)
            {
                s_Handlers.Remove(callback);
            }
            else
            {
                s_Handlers[callback] = handler;
            }
        }

        public static void StartLogin()
        {
            if (LaunchSettings.Get("sdkfail", "0") == "1")
            {
                Post(LoginFail, Json("errorInfo", LaunchSettings.Get("sdkfailinfo", "login refused")));
                return;
            }
            string account = LaunchSettings.Get("account", "guest");
            s_SessionCount++;
            Post(LoginSuccess, Json(
                "userId", account,
                "userName", account,
                "sessionId", "session-" + account + "-" + s_SessionCount,
                "token", Guid.NewGuid().ToString("N"),
                "verifyUrl", LaunchSettings.Get("verifyurl", ""),
                "pf", LaunchSettings.Get("pf", "desktop"),
                "pfkey", LaunchSettings.Get("pfkey", ""),
                "accessToken", Guid.NewGuid().ToString("N"),
                "time", DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(),
                "sdkUserId", LaunchSettings.Get("sdkuserid", account),
                "ysdkLoginType", LaunchSettings.Get("ysdklogintype", "0"),
                "oaid", LaunchSettings.Get("oaid", ""),
                "umid", LaunchSettings.Get("umid", SystemInfo.deviceUniqueIdentifier),
                "underAge", LaunchSettings.Get("underage", "0"),
                "cpd_pi", LaunchSettings.Get("cpdpi", ""),
                "isVisitor", LaunchSettings.Get("visitor", "0") == "1" ? "true" : "false"));
            if (LaunchSettings.Has("usertype"))
            {
                Post(UserRealNameWithUserType, Json("cpd_pi", LaunchSettings.Get("cpdpi", ""), "isVisitor", LaunchSettings.Get("usertype", "")));
            }
        }

        public static void RequestRealNameInfo()
        {
            Post(RealNameInfo, LaunchSettings.Get("underage", "0"));
        }

        // Analytics: the stand-in has nowhere to send them.
        public static void ReportEvent(string name, string a = "", string b = "")
        {
        }

        public static void ReportLogin(string account)
        {
        }

        // The SDK ends the process itself, past the engine's quit hooks.
        public static void Exit()
        {
            EngineLoop.IsQuit = true;
        }

        internal static void Deliver()
        {
            foreach (var answer in s_Pending.ToArray())
            {
                if (answer.Frame >= EngineLoop.Frame)
                {
                    continue;
                }
                s_Pending.Remove(answer);
                Action<string> handler;
                if (s_Handlers.TryGetValue(answer.Callback, out handler))
                {
                    handler(answer.Payload);
                }
                else
                {
                    Debug.Log("ChannelSdk: no handler for " + answer.Callback);
                }
            }
        }

        private static void Post(string callback, string payload)
        {
            s_Pending.Add((callback, payload, EngineLoop.Frame));
            if (s_Pump == null)
            {
                s_Pump = new GameObject("ChannelSdk").AddComponent<ChannelSdkPump>();
            }
        }

        private static string Json(params string[] pairs)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                map[pairs[i]] = pairs[i + 1];
            }
            return JsonSerializer.Serialize(map);
        }
    }
}
