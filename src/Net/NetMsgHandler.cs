/*
 * Turns decoded server replies into client state. Register binds each reply type to a static
 * handler in NetworkSystem's handler table, and NetworkSystem.Tick later calls those handlers one
 * queued message at a time. Several handlers check Result first, then log and return on a nonzero
 * value. On success they write missions, money or player data into GameManager.gameManager's pools
 * through the shared ApplyMissions, ApplyMoney and SyncServerTime helpers. Last, they fire
 * CEventManager events so listeners refresh from the new state. OnLogin also opens UI 90 and hands
 * it the character list through a callback.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public static class NetMsgHandler
{
    /// <summary>
    /// NetworkSystem's constructor calls this. The handler table is keyed by message type, so
    /// registering a type a second time replaces its earlier handler.
    /// </summary>
    public static void Register(NetworkSystem net)
    {
        net.RegisterHandler<Msg_SC_Ret_Login>(OnLogin);
        net.RegisterHandler<GC_SelectRole_Ret>(OnSelectRole);
        net.RegisterHandler<GC_FlashDaTingReward_Ret>(OnFlashDaTingReward);
        net.RegisterHandler<GC_QQDaTingReward_Ret>(OnQQDaTingReward);
        net.RegisterHandler<GC_ClearCopySceneCD_Ret>(OnClearCopySceneCD);
        net.RegisterHandler<GC_SendQQGameUserInfo_Ret>(OnQQGameUserInfo);
        net.RegisterHandler<GC_SynchronizeInformation_Ret>(OnSynchronizeInformation);
        net.RegisterHandler<GC_RequestBuyGoods_Ret>(OnBuyGoods);
    }

    /// <summary>
    /// On success it syncs the server time, sets HotFixStart.LoginSuccess and opens UI 90 with the
    /// role list as its only parameter.
    /// </summary>
    private static void OnLogin(Msg_SC_Ret_Login msg)
    {
        if (msg.Result != 0)
        {
            LogModule.ErrorLog("Login refused: " + msg.Result);
            return;
        }
        SyncServerTime(msg.ServerTime);
        HotFixStart.LoginSuccess = true;

        // A null CharList becomes an empty list, so the callback's param[0] is still a list.
        List<CharListUnit> roles = msg.CharList ?? new List<CharListUnit>();
        // OpenSelectRole is the fallback. The login screen's own callback replaces it only when
        // the login UI exists and carries a LoginUI component.
        UIManager.OnOpenUIDelegate open = OpenSelectRole;
        GameObject loginRoot = UIManager.GetUIByUIInfo(UIType.LoginInterface);
        LoginUI login = loginRoot != null ? ComponentFactory.Inst.FindComponent<LoginUI>(loginRoot) : null;
        if (login != null)
        {
            // The login screen's own UI callback (private), bound by name.
            open = (UIManager.OnOpenUIDelegate)Delegate.CreateDelegate(typeof(UIManager.OnOpenUIDelegate), login, "OpenSelectRoleOK");
        }
        // roles reaches the chosen callback as param[0].
        UIManager.ShowUI(90, open, roles);
    }

    // As LoginUI.OpenSelectRoleOK, for the 360-Wan auto login, which has no login screen.
    private static void OpenSelectRole(bool bSuccess, object[] param)
    {
        // If UI 90 exists, its SelectRoleUILogic is fetched or created and filled from param[0].
        // UI 168 is closed either way.
        GameObject go = UIManager.GetUIByUIInfo(90);
        if (go != null)
        {
            // The as-cast yields null when param[0] is not a role list.
            ComponentFactory.Inst.CheckAndCreateComponent<SelectRoleUILogic>(go).InitByCharList(param[0] as List<CharListUnit>);
        }
        UIManager.CloseUI(168);
    }

    private static void OnSelectRole(GC_SelectRole_Ret msg)
    {
        if (msg.Result != 0)
        {
            LogModule.ErrorLog("Select role refused: " + msg.Result);
            return;
        }
        SyncServerTime(msg.ServerTime);
        GameManager gm = GameManager.gameManager;
        gm.PlayerDataPool.AttrData.Level = msg.Level;
        // Missions and money are cleared before the reply is applied, so entries the server leaves
        // out are gone rather than kept from an earlier role.
        gm.MissionManager.Missions.Clear();
        gm.PlayerDataPool.Money.Clear();
        ApplyMissions(msg.MissionFlags, msg.MissionData);
        ApplyMoney(msg.Money);
        PlayerData pd = gm.PlayerDataPool;
        pd.InlayData.GemLevels = msg.GemLevels;
        pd.GuShenData.EquipList = msg.GuShenEquips;
        pd.WarPetData.SetTacticalLevel(msg.TacticalLevel);
        pd.JuBaoData.InitJuBaoPenData(msg.JuBaoPen, msg.JuBaoUnit);
        pd.JuBaoData.InitFuDaiData(msg.FuDai, msg.FuDaiRecords);
        // These calls run only after every data pool is filled, so listeners of
        // Event_MissionChange read complete data.
        gm.SendBossHouTaiMessage();
        CEventManager.Instance.FireEvent(EEventType.Event_MissionChange);
    }

    private static void OnFlashDaTingReward(GC_FlashDaTingReward_Ret msg)
    {
        if (msg.Result != 0)
        {
            LogModule.ErrorLog(string.Format("Flash reward {0} refused: {1}", msg.Id, msg.Result));
            return;
        }
        // On success, flags and mission values are applied before the events fire, so the reward
        // id's listeners already see the updated missions.
        ApplyMissions(msg.MissionFlags, msg.MissionData);
        CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdteFlashDaTing, msg.Id);
        CEventManager.Instance.FireEvent(EEventType.Event_MissionChange);
    }

    private static void OnQQDaTingReward(GC_QQDaTingReward_Ret msg)
    {
        if (msg.Result != 0)
        {
            LogModule.ErrorLog(string.Format("QQ reward {0} refused: {1}", msg.Id, msg.Result));
            return;
        }
        // Same order as the flash reward, plus Event_CheckFlashRedPoint.
        ApplyMissions(msg.MissionFlags, msg.MissionData);
        CEventManager.Instance.FireEvent<int>(EEventType.Event_QQDaTingRewardInit, msg.Id);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckFlashRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_MissionChange);
    }

    private static void OnClearCopySceneCD(GC_ClearCopySceneCD_Ret msg)
    {
        // Money is applied before the Result check, so the balance updates even when the request
        // is refused.
        ApplyMoney(msg.Money);
        if (msg.Result != 0)
        {
            // Only result 2 shows tip 3103. Other nonzero results return silently.
            if (msg.Result == 2)
            {
                MessageTipManager.ShowTips(3103);
            }
            return;
        }
        // Flags are passed as null, so only mission values change here.
        ApplyMissions(null, msg.MissionData);
        CEventManager.Instance.FireEvent(EEventType.Event_MissionChange);
    }

    private static void OnQQGameUserInfo(GC_SendQQGameUserInfo_Ret msg)
    {
        GameManager.gameManager.PlayerDataPool.QQGameData.UpdateQQGameUserInfo(msg);
    }

    private static void OnSynchronizeInformation(GC_SynchronizeInformation_Ret msg)
    {
        // The server version goes to GameManager.CheckUpdate, which decides what follows.
        GameManager.gameManager.CheckUpdate(msg.ServerVersion);
    }

    private static void OnBuyGoods(GC_RequestBuyGoods_Ret msg)
    {
        // Only logs the purchase outcome and changes no state.
        LogModule.DebugLog(string.Format("Goods {0}: result {1}, order {2}", msg.GoodsId, msg.Result, msg.OrderId));
    }

    /// <summary>
    /// Sets each listed flag to true and never clears one, then writes each (Id, Value) pair.
    /// Either list may be null and is then skipped.
    /// </summary>
    private static void ApplyMissions(List<int> flags, List<SMDMissionData> data)
    {
        Missions missions = GameManager.gameManager.MissionManager.Missions;
        if (flags != null)
        {
            foreach (int id in flags)
            {
                missions.SetMissionFlag(id, true);
            }
        }
        if (data != null)
        {
            foreach (SMDMissionData d in data)
            {
                missions.SetMissionData(d.Id, d.Value);
            }
        }
    }

    /// <summary>
    /// A null list is a no-op. Each entry's int Type is cast straight to MONEYTYPE, and Count is
    /// the amount passed to SetMoney.
    /// </summary>
    private static void ApplyMoney(List<SMDMoney> money)
    {
        if (money == null)
        {
            return;
        }
        foreach (SMDMoney m in money)
        {
            GameManager.gameManager.PlayerDataPool.Money.SetMoney((MONEYTYPE)m.Type, m.Count);
        }
    }

    private static void SyncServerTime(long serverTime)
    {
        // Zero or negative times are ignored, so a reply without a time leaves the clock sync as
        // it was.
        if (serverTime > 0)
        {
            ServerTimeHelper.SyncServerTime(serverTime);
        }
    }
}
