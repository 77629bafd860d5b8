using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Asks the CDN side of the server for the account's roles on every server
/// (`roles?account=NAME` answers a JSON list of {charName,nLevel,nServerId,nMenPai,sex,lCharId}).
/// </summary>
public static class AccountInfo
{
    public static void StartGetAccount()
    {
        LoginData login = GameManager.gameManager.LoginInfo;
        List<OwnedAccount> owned = login.OwnedAccounts;
        owned.Clear();
        if (!UpdateUILogic.CanVisitCDN())
        {
            return;
        }
        string text = CdnHttp.Get("roles?account=" + Uri.EscapeDataString(login.AccData.m_account ?? ""));
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        try
        {
            JsonData list = JsonMapper.ToObject(text);
            for (int i = 0; i < list.Count; i++)
            {
                JsonData r = list[i];
                OwnedAccount a = new OwnedAccount();
                a.charName = (string)r["charName"];
                a.nLevel = (int)r["nLevel"];
                a.nServerId = (int)r["nServerId"];
                a.nMenPai = (int)r["nMenPai"];
                a.sex = (int)r["sex"];
                a.lCharId = r["lCharId"].IsLong ? (long)r["lCharId"] : (int)r["lCharId"];
                owned.Add(a);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("AccountInfo: bad role list " + e.Message);
        }
    }
}
