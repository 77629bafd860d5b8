/*
 * Drives the server-selection and login half of the login screen. It picks a default server, fills
 * the server and owned-role lists, and copies a clicked item into m_selectedServerObj, which the
 * enter-game, real-name and create-role paths later read to connect. Login runs as a chain. An SDK
 * success callback fills LoginInfo.AccData and sets ChanConnector.s_IsLogined. The enter-game
 * click then connects to the chosen server. Once the socket reports connected, Update sends a
 * single login message, guarded by NetworkSystem.IsSendLogin. Server start times are packed as
 * yymmddhhmm decimal longs; GetNowTime builds the current one and GetOpenTime turns one back into
 * text.
 */
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using LitJson;
using Module.Log;

public partial class LoginUI : ComponentBase
{    
    /// <summary>
    /// Chooses the server shown on the selected-server button, by priority. First comes the index
    /// from GetfwqIndex, if it is not -1. Next comes the saved LastServer id mapped to a list
    /// index. For an account that has never logged in, a random server flagged IsTuiJian == 1 is
    /// used instead, or the last server in the list if none is flagged. Does nothing when the list
    /// is empty.
    /// </summary>
    private void InitSelectedServerButton()
    {
        if(m_lstServer.Count > 0)
        {
            int nIdx = PlayerPreferenceData.LastServer;

            //--如果登陆过，并且是从战场，回到选人界面时，上次选择的服务器自动选择上一次的服务器
            int lastSelectIndex = this.GetfwqIndex();
            if (lastSelectIndex != -1)
            {
                nIdx = lastSelectIndex;
            }
            else
            {
                nIdx = m_lstServer.FindIndex(a => a.Id == nIdx);
                if (!PlayerPreferenceData.HaveLogin)
                {
                    //--如果是第一次进来，选最新或者推荐的服务器
                    nIdx = -1;

                    List<int> hotIdx = new List<int>();
                    for (int i = 0; i < m_lstServer.Count; i++)
                    {
                        if (m_lstServer[i].IsTuiJian == 1)
                        {
                            hotIdx.Add(i);
                        }
                    }
                    // The bounds check below means an empty hotIdx leaves nIdx at -1, whatever
                    // Range returns for an empty range.
                    int n = RandomHelper.Instance.Range(0, hotIdx.Count);
                    if (n >= 0 && n < hotIdx.Count)
                    {
                        nIdx = hotIdx[n];
                    }

                    //--如果没有随机推荐服务器，默认用最新的
                    if (nIdx == -1)
                    {
                        nIdx = m_lstServer.Count - 1;
                    }
                }
            }

            // Final clamp, so every path above ends with a usable index into m_lstServer.
            if (nIdx >= m_lstServer.Count || nIdx < 0)
                nIdx = 0;


            Tab_fwqlist data = m_lstServer[nIdx];
            m_selectedServerObj.ServerIP = data.Ip;
            m_selectedServerObj.ServerName = data.ServerName;
            this.m_selectedServerObj.IndexNumber = data.Id;
            // ServerState is used directly as an index into m_ServerState.
            m_selectedServerObj.m_stateIcon.spriteName = m_ServerState[data.ServerState];
            m_selectedServerObj.m_ServerList = m_lstServer[nIdx];


            // A ServerStartTime of -1 means no start time. Otherwise it is compared with
            // GetNowTime in the same yymmddhhmm encoding, and a server not yet open gets state
            // sprite 3 instead of its normal state icon.
            if (data.ServerStartTime != -1)
            {
                long ServerStartTime = data.ServerStartTime;

                if (GetNowTime() < ServerStartTime)
                {
                    m_selectedServerObj.m_stateIcon.spriteName = m_ServerState[3];
                }
            }
        }
    }

    /// <summary>
    /// Click handler for server and owned-role list items, wired up in RefreshAllSreverListView. It
    /// moves the selection highlight, copies the item's server data into m_selectedServerObj (which
    /// the login paths read), and then closes the server panel.
    /// </summary>
    public void OnServerItemClick(GameObject serverGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // Clears the highlight on the previously clicked item so only one item shows as selected.
        if (null != m_selectedServerItemProperty)
        {
            m_selectedServerItemProperty.Selected = false;
        }

        // CheckAndAddComp is used so a GameObject without a ServerItemProperty still yields one;
        // the copies below then read its fields.
        m_selectedServerItemProperty = this.CheckAndAddComp<ServerItemProperty>(serverGo);
        m_selectedServerItemProperty.Selected = true;
        m_selectedServerObj.ServerName = m_selectedServerItemProperty.ServerName;
        m_selectedServerObj.m_ServerList = m_selectedServerItemProperty.m_ServerList;
        m_selectedServerObj.ServerIP = m_selectedServerItemProperty.ServerIP;
        m_selectedServerObj.IndexNumber = m_selectedServerItemProperty.IndexNumber;

        //状态icon
        m_selectedServerObj.m_stateIcon.spriteName = m_selectedServerItemProperty.m_flag.spriteName;

        //--如果是玩家列表选择，下次登录时保存上次登陆的角色
        if (m_serverMount.activeSelf && m_selectedServerItemProperty.m_ownedAccountData != null)
        {
            PlayerPreferenceData.CurGuid = m_selectedServerItemProperty.m_ownedAccountData.lCharId;
            PlayerPreferenceData.RoleName = m_selectedServerItemProperty.m_ownedAccountData.charName;
            PlayerPreferenceData.LastLevel = m_selectedServerItemProperty.m_ownedAccountData.nLevel;
        }

        OnClickCloseServerButton();
    }

    /// <summary>
    /// Fills the server grid with a 1-based inclusive range of m_lstServer, with vEnd capped to the
    /// list size. For example, vBegin 1 and vEnd 10 with 7 servers shows indices 0 to 6.
    /// </summary>
    private void RefreshServerListview(int vBegin,int vEnd)
    {        
        //更新服务器列表
        NGUITools.HideChildren(m_serverListGrid, itemRoot02);
        long nowTime = GetNowTime();
        GameObject go = null;
        ServerItemProperty itemProp = null;
        for (int i = vBegin-1; i < (vEnd>m_lstServer.Count ? m_lstServer.Count : vEnd); i++)
        {
            go = NGUITools.GetChild(m_serverListGrid.gameObject, itemRoot02, m_serverListItemObj);
            itemProp = this.CheckAndAddComp<ServerItemProperty>(go);
            InitServerItemInfo(itemProp, m_lstServer[i] , m_CommonScrolView);
        }

        // Repositioning the grid and resetting the scroll view after filling lays out the new
        // items and scrolls back to the start.
        m_serverListGrid.Reposition();
        m_CommonScrolView.ResetPosition();
    }

    /// <summary>
    /// Finds the server row for a world id. It searches the static fwqlist table first, then
    /// LoginInfo.SecServerList, and returns the first match. It returns null when neither has the
    /// id, and callers must handle that.
    /// </summary>
    private Tab_fwqlist GetServerListLineByWorldId(int nWorldId)
    {
        List<Tab_fwqlist> list = DataInstance<Tab_fwqlist>.Instance.ListData;

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].WorldId == nWorldId)
            {
                return list[i];
            }
        }

        //长连接服务器
        Dictionary<int, Tab_fwqlist> dicServerLong = GameManager.Instance.LoginInfo.SecServerList;
        // SecServerList may be null, so the second search is skipped in that case.
        if (dicServerLong != null)
        {
            foreach (var item in dicServerLong)
            {
                if (item.Value.WorldId == nWorldId)
                {
                    return item.Value;
                }
            }
        }

        return null;
    }
    //更新推荐区角色列表
    public void RefreshAllSreverListView()
    {
        NGUITools.HideChildren(m_RecommendServerGrid, itemRoot03);
        GameObject go;
        ServerItemProperty itemProp;
        // Walks the account list from last to first, so items are requested from the grid in
        // reverse list order.
        for (int i = m_lstOwnedAccount.Count - 1; i >= 0; i--)
        {
            go = NGUITools.GetChild(m_RecommendServerGrid.gameObject, itemRoot03, m_serverListItemObj);
            itemProp = this.CheckAndAddComp<ServerItemProperty>(go);
            itemProp.Selected = false;
            itemProp.m_roleInfoContainer.gameObject.SetActive(true);
            itemProp.m_roleNameLabel.text = m_lstOwnedAccount[i].charName;
            // Levels above 350 show the extra icon and a level counted from 350: nLevel 360 is
            // displayed as 10 after the prefix. Levels of 350 or less display as " Lv." plus the
            // raw level.
            if (m_lstOwnedAccount[i].nLevel > 350)
            {
                itemProp.m_dianFengIcon.gameObject.SetActive(true);
                itemProp.m_roleLevelLabel.text = "[00000000]Lvv[-]" + (m_lstOwnedAccount[i].nLevel - 350);
            }
            else
            {
                itemProp.m_dianFengIcon.gameObject.SetActive(false);
                itemProp.m_roleLevelLabel.text = " Lv." + m_lstOwnedAccount[i].nLevel;
            }

            itemProp.m_faceContainer.SetActive(true);
            Tab_fwqlist serverInfo = GetServerListLineByWorldId(m_lstOwnedAccount[i].nServerId);
            itemProp.IsOwnedAccountPage = true;
            itemProp.m_ownedAccountData = m_lstOwnedAccount[i];
            // When the character's server id matches no known server, the item keeps whatever
            // server fields it already had, and only the character data above is updated.
            if (serverInfo != null)
            {
                itemProp.ServerIP = serverInfo.Ip;
                itemProp.ServerName = serverInfo.ServerName;
                itemProp.m_ServerList = serverInfo;
                itemProp.SetServerNameInPlayerInfo(true);
                itemProp.IndexNumber = serverInfo.Id;

                itemProp.m_flag.spriteName = m_ServerState[serverInfo.ServerState];
                // Same not-yet-open rule as in InitSelectedServerButton: state sprite 3 replaces
                // the normal state while GetNowTime is below the start time.
                if (serverInfo.ServerStartTime != -1)
                {
                    long ServerStartTime = serverInfo.ServerStartTime;

                    if (GetNowTime() < ServerStartTime)
                    {
                        itemProp.m_flag.spriteName = m_ServerState[3];
                    }
                }


            }

            String SpriteName = "touxiang_icon_";
            // Integer division rounds the nMenPai value down to a multiple of 10. For example,
            // nMenPai 23 and sex 1 give "touxiang_icon_20_01".
            SpriteName += (m_lstOwnedAccount[i].nMenPai / 10 * 10).ToString();

            SpriteName = SpriteName + "_0" + m_lstOwnedAccount[i].sex.ToString();
            itemProp.m_faceIconSprite.spriteName = SpriteName;

            // Attaches or reuses a drag component pointing at the recommend scroll view, so
            // dragging on an item scrolls the list.
            UIDragScrollView tDragScroll = go.GetComponent<UIDragScrollView>();
            if (tDragScroll == null) tDragScroll = go.AddComponent<UIDragScrollView>();
            tDragScroll.scrollView = m_RecommendScrolView;

            UIEventListener.Get(go.gameObject).onClick = OnServerItemClick;
           
        }

        m_RecommendServerGrid.Reposition();
        m_RecommendScrolView.ResetPosition();
    }

    
    /// <summary>
    /// Runs every frame. When the platform start-up is initialised (or a custom account is in use),
    /// the socket is connected and no login has been sent yet, it builds and sends one login
    /// message from LoginInfo.AccData. It also hides the status tip once it has been shown long
    /// enough.
    /// </summary>
    public override void Update()
    {
        bool bOK;
        if (EnvUtils.IsUnity_Editor())
        {
            bOK = true;
        }
        else if (EnvUtils.IsLyFlash())
        {
            bOK = FlashStartUp.Instance.IsInit;
        }
        else if (EnvUtils.IsLyWan360())
        {
            bOK = WanStartUp.Instance.IsInit;
        }
        else
        {
            bOK = true;
        }
        // IsSendLogin is the guard that keeps this block from running again on later frames while
        // it stays true.
        if ((bOK || EnvUtils.IsCustomAccout()) &&
            Shark.NetWorkHelper.Instance.IsConnected &&
            !Shark.NetworkSystem.Instance.IsSendLogin)
        {
            ChanConnector.CustomizedEvent("LoginUI.Msg_CS_Ask_Login");

            Debug.Log("Msg_CS_Ask_Login .........");
            // Set before the message is built and queued, so the next frame already skips this
            // block even though the send runs later on another thread.
            NetworkSystem.Instance.IsSendLogin = true;

            Msg_CS_Ask_Login msg = new Msg_CS_Ask_Login();
            LoginData data = GameManager.gameManager.LoginInfo;
            // In the editor or with a custom account, the typed account label replaces the SDK
            // account and is saved as the last account.
            if (EnvUtils.IsUnity_Editor() || EnvUtils.IsCustomAccout())
            {
                PlayerPreferenceData.LastAccount = m_lblAccount.text;
                data.AccData.m_account = PlayerPreferenceData.LastAccount;
            }
            msg.strAccount = data.AccData.m_account;
            msg.channelId = data.AccData.m_nIdChannel;
            msg.strSign = data.AccData.m_strSign;
            msg.sessionId = data.AccData.m_strSession;
            msg.token = data.AccData.m_strToken;
            msg.verifyUrl = data.AccData.m_strVerifyUrl;
            msg.channelData = data.AccData.m_strChannelData;
            msg.strGameId = data.AccData.m_strGameId;
            msg.strGameKey = data.AccData.m_strGameKey;
            msg.pf = data.AccData.m_pf;
            msg.pfKey = data.AccData.m_pfkey;
            msg.accessToken = data.AccData.m_accessToken;
            msg.isYSDK = ChanConnector.IsYSDKChannel();
            msg.ysdkLoginType = data.AccData.ysdkLoginType;
            msg.IMEI = (EnvUtils.IsLyQQ() || EnvUtils.IsLyFlash() || EnvUtils.IsLyWan360()) ? SystemInfo.deviceUniqueIdentifier : GameManager.gameManager.LoginInfo.AccData.m_strUmid;
            msg.DeviceSN = GfxLogicBrige.Instance.DeviceSN;
            msg.IDFA = GfxLogicBrige.Instance.Idfa;
            msg.sdkUserId = ChanConnector.GetChannelId();
            msg.Umid = SystemInfo.deviceUniqueIdentifier;
            // Platform name, device id and device name are fixed strings chosen from
            // Application.platform. The ARM type is filled only on Android.
            if (Application.platform == RuntimePlatform.Android)
            {
                msg.strPlatform = "android";
                msg.deviceId = "3";
                msg.deviceName = "android device";
                msg.aosARMType = EnvUtils.IsIl2CPP_ARM64() ? (int)AosARMType.ARM64 : (int)AosARMType.ARM32;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                msg.strPlatform = "iOS";
                msg.deviceId = "4";
                msg.deviceName = "iOS device";
            }
            else
            {
                msg.strPlatform = "other";
                msg.deviceId = "5";
                msg.deviceName = "other device";
            }
            msg.platformId = ChanConnector.GetPlatformEnName();
            msg.platformName = ChanConnector.GetPlatformCnName();
            msg.channelId2 = ChanConnector.GetChannelId();
            msg.channelName = ChanConnector.GetChannelName();
            msg.provinceId = "";
            msg.provinceName = "";
            msg.cityId = "";
            msg.cityName = "";


            msg.UnderAge = data.AccData.m_nUnderAge;
            msg.OAID = data.AccData.m_strOaid;
            msg.zxpi = data.AccData.m_CpdPi;
            msg.ustp = data.AccData.m_IsVisitor;
            // In the editor, sdkUserId and sessionId are overwritten after the general assignments
            // above, so these values win there.
            if (EnvUtils.IsUnity_Editor())
            {
                msg.sdkUserId = "0";
                msg.sessionId = "";
            }


            if (EnvUtils.IsLyFlash())
            {
                msg.pargma1 = FlashStartUp.Instance.fcext;
                msg.pargma2 = FlashStartUp.Instance.source;
                // An empty or null gkey is replaced with a fixed default string.
                msg.pargma3 = string.IsNullOrEmpty(FlashStartUp.Instance.gkey) ? "tgsw2" : FlashStartUp.Instance.gkey;
                msg.pargma4 = FlashStartUp.Instance.callback_info;
            }

            //显示准备登陆提示
            ShowTip(true, FB_StrDictionaryProvider.Instance.GetDataById(99999995).StrDictionary);

            // The send runs on a thread pool worker rather than inside Update. The message object
            // is fully built before it is captured by the closure.
            System.Threading.ThreadPool.QueueUserWorkItem(o =>
            {
                NetworkSystem.Instance.SendMessage(msg);
            });
        }

        // Compares the Seconds component of the time since ShowTip last showed the tip against
        // showTime. beginShowTime is only updated when the tip is shown.
        if((DateTime.Now-this.beginShowTime).Seconds > showTime)
        {
            ShowTip(false);
        }    

    }

    /// <summary>
    /// Shows or hides the status tip. Showing it restarts the timer that Update uses to hide it.
    /// Hiding it leaves the label text as it was.
    /// </summary>
    void ShowTip(bool IsShow,string tip="")
    {
        UIChecker.SetActive(m_TipLabelGo, IsShow);
        if(IsShow)
        {
            this.beginShowTime = DateTime.Now;
            UIManager.SetLabel(m_TipLabel, tip);
        }
    }

    /// <summary>
    /// Hides the tip directly without touching beginShowTime.
    /// </summary>
    void HideLoginTip()
    {
        UIChecker.SetActive(m_TipLabelGo, false);
    }

    /// <summary>
    /// Starts the close animation. The panel is only deactivated, and IsShowSvrLst cleared, in the
    /// completion callback below.
    /// </summary>
    public void OnClickCloseServerButton()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);

        UIAnimationUtil.CommonCloseUI(m_serverMount, OnCloseServerListPanelFinished);

    }

    private void OnCloseServerListPanelFinished()
    {
        m_serverMount.SetActive(false);
        IsShowSvrLst = false;
    }

    /// <summary>
    /// Opens the server panel when the SDK login is done, otherwise starts the SDK login instead.
    /// With no owned characters, it opens the recommended-server tab (child 1 of
    /// m_CommonServerGrid) if any server is flagged, else the tab at child 2. With owned
    /// characters, it opens the role tab.
    /// </summary>
    public void OnClickSelectedServerButton()
    {
        // IsShowSvrLst is set true even when the branch below starts an SDK login instead of
        // opening the panel.
        IsShowSvrLst = true;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
        {
            LogModule.DebugLog(string.Format("### OnClickSelectedServerButton:  s_IsLogined:{0} Count::{1} childCount:{2} {3}",
                ChanConnector.s_IsLogined, m_lstOwnedAccount.Count, m_CommonServerGrid.transform.childCount, m_RecommendBtn != null));
        }
        if (ChanConnector.s_IsLogined)
        {
            UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.PopScale, m_serverMount, false);
            if (m_lstOwnedAccount.Count <= 0)
            {
                // The tab switch needs grid children: child 1 and child 2 are read by position, so
                // the grid must hold at least three tabs in that order.
                if (m_CommonServerGrid.transform.childCount > 0)
                {
                    if (m_RecommendBtn != null)
                    {
                        m_RecommendBtn.SetActive(false);                       
                    }
                    m_CommonServerGrid.Reposition();
                    m_BtnScrolView.ResetPosition();
                    if (IsHaveRecomentServers())
                    {
                        TuiJianServerBtnOnclick(m_CommonServerGrid.transform.GetChild(1).gameObject);
                    }
                    else
                    {
                        CommomServerBtnOnClick(m_CommonServerGrid.transform.GetChild(2).gameObject);
                    }
                }
            }
            else
            {
                RecommendServierBtnOnClick(m_RecommendBtn);
                InitRecommendServerList();
            }
        }
        else
        {
            StartSDKLogin();
        }
    }

    /// <summary>
    /// Returns true if at least one server has IsTuiJian == 1. It uses the same flag test as the
    /// random pick in InitSelectedServerButton.
    /// </summary>
    private bool IsHaveRecomentServers()
    {
        if (m_lstServer.Count>0)
        {
            for (int i = 0; i < m_lstServer.Count; i++)
            {
                if (m_lstServer[i].IsTuiJian == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }
    
    /// <summary>
    /// For the editor, custom accounts and the three environment checks listed, it skips the
    /// channel request and goes straight on with under-age value "0". Every other channel goes
    /// through ChanConnector.RequestRealNameInfo, and OnRequestRealNameInfo is not called in that
    /// branch here.
    /// </summary>
    private void StartGameLogin()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsCustomAccout()
            || EnvUtils.IsLyQQ() || EnvUtils.IsLyFlash() || EnvUtils.IsLyWan360())
        {
            OnRequestRealNameInfo("0");
        }
        else
        {
            ChanConnector.RequestRealNameInfo();
        }
    }

    /// <summary>
    /// Stores the under-age flag and then connects to the selected server. A failed parse leaves 0.
    /// It prefers the row stored on m_selectedServerObj and falls back to looking up its
    /// IndexNumber in m_lstServer. If neither finds a row, nothing is saved and no connection is
    /// made.
    /// </summary>
    private void OnRequestRealNameInfo(string underAge)
    {
        int underAgeInt;
        int.TryParse(underAge, out underAgeInt);

        GameManager.gameManager.LoginInfo.AccData.m_nUnderAge = underAgeInt;


        int nIdx = m_selectedServerObj.IndexNumber;
        Tab_fwqlist data = m_selectedServerObj.m_ServerList;
        if (data == null)
        {
            data = m_lstServer.Find(a => a.Id == nIdx);
        }
        if (data != null)
        {
            PlayerPreferenceData.LastServer = nIdx;
            GameManager.gameManager.LoginInfo.AccData.m_strServerName = data.ServerName;
            GfxLogicBrige.Instance.ServerName = data.ServerName;
            ShowTip(true, FB_StrDictionaryProvider.Instance.GetDataById(99999994).StrDictionary);
            // After ConnectServer, the login message is sent by Update once NetWorkHelper reports
            // the connection.
            Shark.NetworkSystem.Instance.ConnectServer(data.Ip, data.Port);
            // Once HaveLogin is true, later calls to InitSelectedServerButton reuse the saved
            // server instead of picking a random recommended one.
            PlayerPreferenceData.HaveLogin = true;
        }
    }

    /// <summary>
    /// Encodes the current server time as a decimal yymmddhhmm long, for example month 3, day 5,
    /// 14:07 add 3050000 + 1407 to the year part. This ordering means a plain &lt; comparison
    /// against ServerStartTime matches the order in time. CurServerTime is read as milliseconds and
    /// turned into DateTime ticks.
    /// </summary>
    private long GetNowTime()
    {
        DateTime dt = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        return (dt.Year % 100L) * 100000000L + dt.Month * 1000000 + dt.Day * 10000 + dt.Hour * 100 + dt.Minute;
    }

    /// <summary>
    /// Formats a yymmddhhmm start time as "MM-dd HH:mm" with zero padding, for example a value
    /// ending in 03051407 becomes "03-05 14:07". Returns an empty string when the time has already
    /// been reached.
    /// </summary>
    private string GetOpenTime(long nServerStartTime)
    {
        String str = "";
        long nNow = GetNowTime();
        if (nNow < nServerStartTime)
        {
            long nMonth = nServerStartTime % 100000000 / 1000000;
            long nDay = nServerStartTime % 1000000 / 10000;
            long nHour = nServerStartTime % 10000 / 100;
            long nMinute = nServerStartTime % 100;

            // The pooled builder is returned with Recycle only after ToString has copied its
            // contents.
            StringBuilder sb = MyStrBuilder.Get();

            if (nMonth < 10)
            {
                sb.Append("0");
            }
            sb.Append(nMonth);
            sb.Append("-");
            if (nDay < 10)
            {
                sb.Append("0");
            }
            sb.Append(nDay);
            sb.Append(" ");
            if (nHour < 10)
            {
                sb.Append("0");
            }
            sb.Append(nHour);
            sb.Append(":");
            if (nMinute < 10)
            {
                sb.Append("0");
            }
            sb.Append(nMinute);

            str = sb.ToString();
            MyStrBuilder.Recycle(sb);
        }
        return str;
    }

    /// <summary>
    /// Enter-game click. Before anything else, it blocks entry until the game agreement is
    /// accepted. Once the SDK login is done, it refuses servers that are not open yet and clicks
    /// within 5 seconds of the last one, then starts the game login. Otherwise it starts the SDK
    /// login, and on iOS throttles clicks with NEXT_PRESS_TIME_DELAY and skips the login while the
    /// notice panel is open.
    /// </summary>
    public void OnClickEnetrGame()
    {
		ChanConnector.CustomizedEvent("LoginUI.OnClickEnetrGame_1");

        GameManager.gameManager.LoginInfo.m_isOpenedPlacardUI = false;
        m_CurTime = m_DefalutTime;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22039);

        // The agreement check applies only while the agreement label is visible; a player who
        // already agreed is not blocked.
        if (m_Agreementlabel.gameObject.activeSelf && !PlayerPreferenceData.IsAgreeGameAgreement)
        {
            if (!m_MessageTips.gameObject.activeSelf)
            {
                m_MessageTips.SetRootObjActive(true);
            }

            MessageTipManager.ShowTips(2003236);
            return;
        }

		ChanConnector.CustomizedEvent("LoginUI.OnClickEnetrGame_2");

		if (ChanConnector.s_IsLogined)
        {
            Tab_fwqlist data = m_selectedServerObj.m_ServerList;
            if (data == null)
            {
                data = m_lstServer.Find(a => a.Id == m_selectedServerObj.IndexNumber);
            }
            if (data != null)
            {
                if (data.ServerStartTime != -1)
                {
                    long ServerStartTime = data.ServerStartTime;

                    if (GetNowTime() < ServerStartTime)
                    {
                        string strOpenTime = GetOpenTime(ServerStartTime);
                        string message = StrDictionary.GetClientDictionaryString(11149, strOpenTime);

                        // Non-empty maintenance text from GfxLogicBrige replaces the open-time
                        // message entirely.
                        if (!string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo))
                        {
                            message = GfxLogicBrige.Instance.TxtMaintainInfo;
                        }

                        


                        string okText = StrDictionary.GetClientDictionaryString(1667012);
                        MessageBoxLogic.OpenOKBox(message, null,  null, NGUIText.Alignment.Center,okText);
                        return;
                    }
                }
            }
            // Clicks more than 5 seconds apart pass and record the time. A faster click shows tip
            // 2132 and returns without logging in.
            if (Time.time - fLastClickTime > 5.0f)
            {
                fLastClickTime = Time.time;
            }
            else
            {
                MessageTipManager.ShowTips(2132);
                return;
            }
            fLastClickTime = Time.time;

            StartGameLogin();
        }
        else
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // SDKLoginSuccess and SDKLoginFail set fLastClickTime2 to NEXT_PRESS_TIME_DELAY in
                // the past, so the first click after an SDK result is not throttled.
                if (Time.time - fLastClickTime2 > NEXT_PRESS_TIME_DELAY)
                {
                    fLastClickTime2 = Time.time;
                }
                else
                {
                    MessageTipManager.ShowTips(2132);
                    return;
                }
                if (m_GOPlacard.activeSelf)
                {
                    return;
                }
				ChanConnector.CustomizedEvent("LoginUI.OnClickEnetrGame_3");
				ChanConnector.StartLogin();
			}
            else
            {
                ChanConnector.CustomizedEvent("LoginUI.OnClickEnetrGame_3");
                ChanConnector.StartLogin();
            }
        }
    }

    /// <summary>
    /// Callback for opening UI 90. It passes the character list from param[0] to the role-select
    /// logic. A param[0] that is not a List&lt;CharListUnit&gt; reaches InitByCharList as null
    /// through the as cast. UI 168 is closed whether or not UI 90 was found.
    /// </summary>
    private void OpenSelectRoleOK(bool bSuccess, object[] param)
    {
        GameObject go = UIManager.GetUIByUIInfo(90);
        if(null!=go)
        {
            SelectRoleUILogic com = this.CheckAndAddComp<SelectRoleUILogic>(go);
            if (com != null)
            {
                com.InitByCharList(param[0] as List<CharListUnit>);
            }
        }

        UIManager.CloseUI(168);
    }

    //从Java层接收登录成功返回的json 数据
    private void SDKLoginSuccess(string jsonMsg)
    {
        // Any exception in the block is caught, logged and reported as SDKLoginSuccessFalse. In
        // that case s_IsLogined stays as it was, because it is only set to true near the end.
        try
        {
            if (EnvUtils.IsDEVELOPMENT_BUILD())
            {
                LogModule.DebugLog("SDKLoginSuccess");
            }
            JsonData jd = JsonMapper.ToObject(jsonMsg);
            

            System.Collections.IDictionary sampleData = jd;
            string userId = string.Empty;
            string userName = string.Empty;
            string sessionId = string.Empty;
            string token = string.Empty;
            string verifyUrl = string.Empty;
            string pf = string.Empty;
            string pfkey = string.Empty;
            int ysdkLoginType = 0;
            string accessToken = string.Empty;
            string loginTime = string.Empty;
            string sdkUserId = string.Empty;
            // For the three environment checks, the account and tokens are first taken from the
            // start-up objects. Matching keys in the JSON, read after this, then override token,
            // pfkey and, through userId, the account.
            if (!EnvUtils.IsCustomAccout() && !EnvUtils.IsUnity_Editor())
            {
                if (EnvUtils.IsLyQQ())
                {
                    token = QQGameWebSocket.Instance.Key;
                    pfkey = QQGameWebSocket.Instance.Pfkey;
                    PlayerPreferenceData.LastAccount = QQGameWebSocket.Instance.Openid;
                    GameManager.gameManager.LoginInfo.AccData.m_account = PlayerPreferenceData.LastAccount;
                }
                else if (EnvUtils.IsLyFlash())
                {
                    token = FlashStartUp.Instance.token;

                    PlayerPreferenceData.LastAccount = FlashStartUp.Instance.uid.ToString();
                    GameManager.gameManager.LoginInfo.AccData.m_account = PlayerPreferenceData.LastAccount;
                }
                else if (EnvUtils.IsLyWan360())
                {
                    PlayerPreferenceData.LastAccount = WanStartUp.Instance.uid.ToString();
                    GameManager.gameManager.LoginInfo.AccData.m_account = PlayerPreferenceData.LastAccount;
                }
            }
            // Moves the iOS click timestamp into the past so the next enter-game click is not
            // throttled.
            fLastClickTime2 = Time.time - NEXT_PRESS_TIME_DELAY;

            if (sampleData != null)
            {
                if (sampleData.Contains("userId"))
                {
                    // The LitJson explicit string cast throws for a value that is not a string, so
                    // a key of another type ends in the outer catch.
                    userId = (string)jd["userId"];
                    PlayerPreferenceData.LastAccount = userId;
                }
                if (sampleData.Contains("userName"))
                {
                    userName = (string)jd["userName"];
                }
                if (sampleData.Contains("sessionId"))
                {
                    sessionId = (string)jd["sessionId"];
                }
                if (sampleData.Contains("token"))
                {
                    token = (string)jd["token"];
                }
                if (sampleData.Contains("verifyUrl"))
                {
                    verifyUrl = (string)jd["verifyUrl"];
                }
                if (sampleData.Contains("pf"))
                {
                    pf = (string)jd["pf"];
                }
                if (sampleData.Contains("pfkey"))
                {
                    pfkey = (string)jd["pfkey"];
                }
                if (sampleData.Contains("accessToken"))
                {
                    accessToken = (string)jd["accessToken"];
                }
                if (sampleData.Contains("time"))
                {
                    loginTime = (string)jd["time"];
                }
                if (sampleData.Contains("sdkUserId"))
                {
                    sdkUserId = (string)jd["sdkUserId"];
                }
                // A bad ysdkLoginType is swallowed by this inner catch and leaves 0, so the rest
                // of the login data is still applied.
                try
                {
                    if (sampleData.Contains("ysdkLoginType"))
                    {
                        ysdkLoginType = Convert.ToInt32((string)jd["ysdkLoginType"]);
                    }
                }
                catch
                {
                    
                }
                LoginData loginData = GameManager.gameManager.LoginInfo;
                // When the SDK account differs from the stored one, the owned-role grid is emptied
                // and HaveLogin is cleared. The next default server then follows the first-login
                // rule.
                if (loginData.AccData.m_account != PlayerPreferenceData.LastAccount)
                {
                    NGUITools.HideChildren(m_RecommendServerGrid, itemRoot03);
                    PlayerPreferenceData.HaveLogin = false;
                }
                loginData.AccData.m_account = PlayerPreferenceData.LastAccount;
                loginData.AccData.m_accountName = userName;
                loginData.AccData.m_nIdChannel = ChanConnector.GetPlatformId();
                loginData.AccData.m_strSession = sessionId;
                loginData.AccData.m_strToken = token;
                loginData.AccData.m_strVerifyUrl = verifyUrl;
                loginData.AccData.m_strChannelData = ChanConnector.getChannelData();
                loginData.AccData.m_strGameId = ChanConnector.getGameId();
                loginData.AccData.m_strGameKey = ChanConnector.getGameKey();
                loginData.AccData.m_pf = pf;
                loginData.AccData.m_pfkey = pfkey;
                loginData.AccData.ysdkLoginType = ysdkLoginType;
                loginData.AccData.m_accessToken = accessToken;
                loginData.AccData.m_time = loginTime;
                loginData.AccData.m_sdkUserId = sdkUserId;
                if (sampleData.Contains("oaid"))
                {
                    loginData.AccData.m_strOaid = (string)jd["oaid"];
                }

                if (sampleData.Contains("umid"))
                {
                    loginData.AccData.m_strUmid = (string)jd["umid"];
                    GfxLogicBrige.Instance.UMID = loginData.AccData.m_strUmid;
                }


                if (sampleData.Contains("underAge"))
                {
                    int underAgeInt;
                    int.TryParse((string)jd["underAge"], out underAgeInt);
                   
                    loginData.AccData.m_nUnderAge = underAgeInt;
                }

                if (sampleData.Contains("cpd_pi"))
                {
                    loginData.AccData.m_CpdPi = (string)jd["cpd_pi"];
                }

                if (sampleData.Contains("isVisitor"))
                {
                    string isVisitor = (string)jd["isVisitor"];
                    bool bIsVisitor;
                    // isVisitor is parsed as a boolean: true stores 0 and false stores 1. A value
                    // that does not parse is logged and leaves m_IsVisitor unchanged.
                    if(Boolean.TryParse(isVisitor, out bIsVisitor))
                    {
                        if (bIsVisitor)
                        {
                            loginData.AccData.m_IsVisitor = 0;
                        }
                        else
                        {
                            loginData.AccData.m_IsVisitor = 1;
                        }
                    }
                    else
                    {
                        LogModule.ErrorLog("TryParse isVisitor Failed !! isVisitor =  "+ isVisitor);
                    }
                }

                if (ChanConnector.IsYSDKChannel())
                {
                    m_beforeYYBSDKLoginPanel.SetActive(false);
                    m_afterYYBSDKLoginPanel.SetActive(true);
                }
                //新手注册数据统计
                if (PlayerPreferenceData.NewRegister == 0)
                {
                    PlayerPreferenceData.NewRegister = 1;
                    JsonData regJd = ChanConnector.GetJsonData();
                    regJd["event_type"] = "EventRegistration";
                    regJd["UID"] = userId ?? "";
                    SdkEvent.Dot(regJd);
                }
            }
            QKDot.Instance.RecordDot("LoginSuccess");
            AccountInfo.StartGetAccount();
            if (GfxLogicBrige.Instance.IsAutoGongGao())
            {
                ShowPlacardPanel();
            }
            // Everything before this line must succeed for the SDK login to count as done, which
            // is what OnClickEnetrGame and OnClickSelectedServerButton check.
            ChanConnector.s_IsLogined = true;
            m_UserCenterBtn.SetActive(ChanConnector.IsChuJianAnyChannel());

            //上报
            GameStatics.DeviceActivationMonitor(400);

            ChanConnector.onLoginSuccess(PlayerPreferenceData.LastAccount);

            //oppo充值打点任务
            if (ChanConnector.GetChannelId() == "1219")  //oppo
                Singleton<BillingManager>.Instance.OppoPrintPoint(EOppoPrintType.Type_GameActivate);
			ChanConnector.CustomizedEvent("LoginUI.SDKLoginSuccessTrue");
        }
		catch (Exception ex)
        {
            Debug.LogErrorFormat("[Error]:Exception:{0}\n{1}", ex.Message, ex.StackTrace);
			ChanConnector.CustomizedEvent("LoginUI.SDKLoginSuccessFalse");
		}
    }

    /// <summary>
    /// Deactivates m_FirstPanel.
    /// </summary>
    private void ShowFirstPanel()
    {
        m_FirstPanel.SetActive(false);
    }

    /// <summary>
    /// SDK failure callback. It clears s_IsLogined and hides the user-centre button before parsing,
    /// so both happen even if the JSON is invalid. It resets the iOS click throttle. errorInfo is
    /// only read into a local.
    /// </summary>
    private void SDKLoginFail(string jsonMsg)
    {
        m_UserCenterBtn.SetActive(false);
        try
        {
            ChanConnector.s_IsLogined = false;
            JsonData jd = JsonMapper.ToObject(jsonMsg);

            System.Collections.IDictionary sampleData = jd;
            string errorInfo = string.Empty;
            
            fLastClickTime2 = Time.time - NEXT_PRESS_TIME_DELAY;
            if (sampleData != null)
            {
                if (sampleData.Contains("errorInfo"))
                {
                    errorInfo = (string)jd["errorInfo"];
                }
            }

            //oppo充值打点任务
            if (ChanConnector.GetChannelId() == "1219")  //oppo
                Singleton<BillingManager>.Instance.OppoPrintPoint(EOppoPrintType.Type_GameActivate);
        }
        catch (Exception ex)
        {
            Debug.LogErrorFormat("[Error]:Exception:{0}\n{1}", ex.Message, ex.StackTrace);
        }
    }

    /// <summary>
    /// Updates m_CpdPi and m_IsVisitor from a real-name JSON message. "VISITOR" maps to 0 and
    /// "CHUJIAN" maps to 1, matching the 0/1 meaning set in SDKLoginSuccess. Any other isVisitor
    /// value leaves the field unchanged.
    /// </summary>
    private void SDKLoginUserRealNameInfoWithUserType(string jsonMsg)
    {
        JsonData jd = JsonMapper.ToObject(jsonMsg);

        System.Collections.IDictionary sampleData = jd;
        LoginData loginData = GameManager.gameManager.LoginInfo;
        if (sampleData != null)
        {
            if (sampleData.Contains("cpd_pi"))
            {
                loginData.AccData.m_CpdPi = (string)jd["cpd_pi"];
            }

            if (sampleData.Contains("isVisitor"))
            {
                string isVisitor = (string)jd["isVisitor"];
                if (isVisitor == "VISITOR")
                {
                    loginData.AccData.m_IsVisitor = 0;
                }
                else if (isVisitor == "CHUJIAN")
                {
                    loginData.AccData.m_IsVisitor = 1;
                }
            }
        }
    }

    /// <summary>
    /// Makes a new account name from the current DateTime ticks, shows and stores it, then connects
    /// to the selected server. It looks the server up only by IndexNumber, and nothing connects if
    /// that id is not in m_lstServer.
    /// </summary>
    public void CreateRole()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22040);

        PlayerPreferenceData.LastAccount = DateTime.Now.Ticks.ToString();
        m_lblAccount.text = PlayerPreferenceData.LastAccount;
        GameManager.gameManager.LoginInfo.AccData.m_account = PlayerPreferenceData.LastAccount;

        Tab_fwqlist data = m_lstServer.Find(a => a.Id == m_selectedServerObj.IndexNumber);
        if (data != null)
        {
            PlayerPreferenceData.LastServer = m_selectedServerObj.IndexNumber;
            GameManager.gameManager.LoginInfo.AccData.m_strServerName = data.ServerName;
            GfxLogicBrige.Instance.ServerName = data.ServerName;
            Shark.NetworkSystem.Instance.ConnectServer(data.Ip, data.Port);
            //创建的时候将账号 存起来
            PlayerPreferenceData.HaveLogin = false;
        }
    }

    /// <summary>
    /// Switches the server panel to the recommended-server view. It turns off the "Sprite"
    /// highlight child on every tab in m_CommonServerGrid and turns on only the clicked tab's
    /// highlight. Every tab must have a child named "Sprite" with a UISprite, or Find returns null
    /// and the call throws.
    /// </summary>
    private void TuiJianServerBtnOnclick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        m_RecommendServerPanel.SetActive(false);
        m_CommonServerPanel.SetActive(false);
        m_TuiJianPanel.SetActive(true);

        for (int i = 0; i < m_CommonServerGrid.transform.childCount; i++)
        {
            m_CommonServerGrid.transform.GetChild(i).transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(false);
        }

        go.transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(true);

        InitTuiJianServer();
    }


}
