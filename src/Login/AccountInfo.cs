/*
 * Refills the login data's owned-account list from the CDN's role list for the current account,
 * blocking until the request ends.
 */
using System;
using System.Collections.Generic;
using LitJson;

public static class AccountInfo
{
    public static void StartGetAccount()
    {
        LoginData login = GameManager.gameManager.LoginInfo;
        List<OwnedAccount> owned = login.OwnedAccounts;
        // Cleared first, so a blocked CDN, an empty reply or bad JSON all leave the list empty.
        owned.Clear();
        if (!UpdateUILogic.CanVisitCDN())
        {
            return;
        }
        string json = CdnHttp.Get("roles?account=" + Uri.EscapeDataString(login.AccData.m_account ?? ""));
        if (string.IsNullOrEmpty(json))
        {
            return;
        }
        try
        {
            owned.AddRange(JsonMapper.ToObject<List<OwnedAccount>>(json));
        }
        catch (Exception e)
        {
            LogModule.ErrorLog("AccountInfo: bad role list " + e.Message);
        }
    }
}
