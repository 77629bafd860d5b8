// Stand-in for the channel sign-in SDK (the operator's Java/ObjC library the real client links).
// A plain sign-in service: StartLogin answers with the success JSON built from the launch settings
// (account=NAME, pf=, pfkey=, underage=, visitor=1, oaid=, umid=, cpdpi=, usertype=VISITOR|CHUJIAN)
// or with the failure JSON when sdkfail=1; RequestRealNameInfo answers the under-age value.
// Answers reach the game on the next frame through the handlers it registered.
using System;
using System.Collections.Generic;
using System.Text;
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
        private static readonly List<KeyValuePair<string, string>> s_Pending = new List<KeyValuePair<string, string>>();
        private static readonly List<int> s_PendingFrame = new List<int>();
        private static ChannelSdkPump s_Pump;
        private static int s_SessionCount;

        /// <summary>Events the game reported (analytics), newest last.</summary>
        public static readonly List<string> Events = new List<string>();

        /// <summary>The account the game last told the SDK it signed in with.</summary>
        public static string LoggedInAccount { get; private set; }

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

        public static void ReportEvent(string name, string a = "", string b = "")
        {
            Events.Add(string.IsNullOrEmpty(a) && string.IsNullOrEmpty(b) ? name : name + "|" + a + "|" + b);
            if (Events.Count > 1000)
            {
                Events.RemoveAt(0);
            }
        }

        public static void ReportLogin(string account)
        {
            LoggedInAccount = account;
            ReportEvent("Login", account);
        }

        public static void Exit()
        {
            ReportEvent("Exit");
            Application.Quit();
        }

        /// <summary>Delivers the answers posted before this frame; called by the pump each frame.</summary>
        public static void Deliver()
        {
            int i = 0;
            while (i < s_Pending.Count)
            {
                if (s_PendingFrame[i] >= EngineLoop.Frame)
                {
                    i++;
                    continue;
                }
                KeyValuePair<string, string> answer = s_Pending[i];
                s_Pending.RemoveAt(i);
                s_PendingFrame.RemoveAt(i);
                Action<string> handler;
                if (s_Handlers.TryGetValue(answer.Key, out handler))
                {
                    handler(answer.Value);
                }
                else
                {
                    Debug.Log("ChannelSdk: no handler for " + answer.Key);
                }
            }
        }

        private static void Post(string callback, string payload)
        {
            s_Pending.Add(new KeyValuePair<string, string>(callback, payload));
            s_PendingFrame.Add(EngineLoop.Frame);
            if (s_Pump == null)
            {
                GameObject go = new GameObject("ChannelSdk");
                UnityEngine.Object.DontDestroyOnLoad(go);
                s_Pump = go.AddComponent<ChannelSdkPump>();
            }
        }

        private static string Json(params string[] pairs)
        {
            StringBuilder sb = new StringBuilder("{");
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                if (i > 0)
                {
                    sb.Append(',');
                }
                sb.Append(Quote(pairs[i])).Append(':').Append(Quote(pairs[i + 1]));
            }
            return sb.Append('}').ToString();
        }

        private static string Quote(string s)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in s ?? "")
            {
                if (c == '"' || c == '\\')
                {
                    sb.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.Append('"').ToString();
        }
    }
}
