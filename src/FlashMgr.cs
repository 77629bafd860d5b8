/*
 * Singleton that answers eligibility questions for the welfare window. It draws on fields of
 * FlashStartUp (VIP level, login source, phone binding, adult flag) and on mission data and flags
 * held by MissionManager. Each category has a status method that returns 0 when its precondition
 * is unmet, 1 when the reward can be claimed and 2 when it has been claimed; the row and panel
 * classes use these methods. CheckFlashRedPointt combines the categories into one yes/no answer
 * for a red point. Three methods open external pages through Application.OpenURL.
 */
using System;
using Shark;
using UnityEngine;

/// <summary>
/// Description：闪电大厅管理器
/// </summary>
public class FlashMgr
{
    public static FlashMgr Instance
    {
        get
        {
            return Singleton<FlashMgr>.Instance;
        }
    }

    /// <summary>
    /// 是否是超级VIP
    /// </summary>
    public bool IsSuperVip()
    {
        int totalRecharge = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_TotalRechargeMoney);
        // Integer division: a total of 29999 becomes 2999 and fails, while 30000 becomes 3000 and
        // passes.
        int rmb = totalRecharge / 10;
        return rmb >= 3000;
    }


    /// <summary>
    /// 获取VIP等级
    /// </summary>
    /// <returns></returns>
    public int GetViplvl()
    {
        return FlashStartUp.Instance.vip_level;
    }

    /// <summary>
    /// 是否可以领取Vip
    /// </summary>
    /// <param name="vipLvl"></param>
    /// <returns></returns>
    public bool IsCanGetDayVipLvl(int vipLvl)
    {
        int playerVipLvl = GetViplvl();
        if (vipLvl <= playerVipLvl)
        {
            // Each VIP level has its own mission data slot counted from EMD_FlashVipDailyGift1, so
            // level 3 uses that ID plus 2. Levels above the player's level always return false.
            EMissionDataId nId = (EMissionDataId)((int)EMissionDataId.EMD_FlashVipDailyGift1 + vipLvl - 1);
            // Encodes today as the two-digit year times 10000, plus the month times 100, plus the
            // day. A slot already holding today's value fails the strict less-than, so each level
            // can be claimed at most once per day.
            int nTime = DateTime.Now.Year % 100 * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
            return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(nId) < nTime;
        }
        return false;
    }

    public int GetVipPrizeStatus(FB_FlashDaTingReward vData)
    {
        int state = 0;
        // Param of a VIP row is the VIP level the reward requires.
        if (GetViplvl() < vData.Param)
        {
            state = 0;
        }
        else if (IsCanGetDayVipLvl(vData.Param))
        {
            state = 1;
        }
        else
        {
            state = 2;
        }
        return state;
    }

    /// <summary>
    /// 小游戏领取
    /// </summary>
    /// <returns></returns>
    public bool IsLoginByFlashCenter()
    {
        // Static string.Equals compares ordinally and returns false when source is null.
        return string.Equals("FC", FlashStartUp.Instance.source);
    }

    /// <summary>
    /// 是否可以领取登录奖励
    /// </summary>
    /// <returns></returns>
    public bool IsCanGetLoppyLoginAward()
    {
        return IsLoginByFlashCenter() &&
           !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMF_FlashCentterLoginReward);
    }

    public int GetLoppyLoginStatus(FB_FlashDaTingReward vData)
    {
        int state = 0;
        if (!IsLoginByFlashCenter())
        {
            state = 0;
        }
        else if(IsCanGetLoppyLoginAward())
        {
            state = 1;
        }
        else
        {
            state = 2;
        }
        return state;
    }

    /// <summary>
    /// 打开小游戏大厅下载链接
    /// </summary>
    public void OpenFlashCenterUrl()
    {
        Application.OpenURL("https://cdn.example/download/client/Client_Game_Setup.exe");
    }


    /// <summary>
    /// 是否已经绑定手机
    /// </summary>
    /// <returns></returns>
    public bool IsBindMobile()
    {
        return 1 == FlashStartUp.Instance.bind_mobile;
    }

    /// <summary>
    /// 是否可以领取绑定手机比奖励
    /// </summary>
    /// <returns></returns>
    public bool IsCanGetBindMobileReward()
    {
        // The reward is claimable only after the phone is bound and while the reward flag is
        // unset; once the flag is set, GetBindMobileStatus returns 2.
        return IsBindMobile() &&
        !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MF_FlashBindMobileReward);
    }

    public int GetBindMobileStatus(FB_FlashDaTingReward vData)
    {
        int state = 0;
        if (!IsBindMobile())
        {
            state = 0;
        }
        else if (IsCanGetBindMobileReward())
        {
            state = 1;
        }
        else
        {
            state = 2;
        }
        return state;
    }

    public void OpenBindMobileUrl()
    {
        Application.OpenURL("https://account.example/account/safe/protect");
    }

    /// <summary>
    /// 是否是防沉迷用户
    /// </summary>
    /// <returns></returns>
    public bool IsAduit()
    {
        return 1 == FlashStartUp.Instance.is_adult;
    }

    /// <summary>
    /// 是否能完成实名认证
    /// </summary>
    /// <returns></returns>
    public bool IsCanAuditReward()
    {
        return IsAduit() &&
       !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MF_FlashRealNameeReward);
    }

    public int GetAuditeStatus(FB_FlashDaTingReward vData)
    {
        int state = 0;
        if (!IsAduit())
        {
            state = 0;
        }
        else if (IsCanAuditReward())
        {
            state = 1;
        }
        else
        {
            state = 2;
        }
        return state;
    }

    public void OpenAuditUrl()
    {
        Application.OpenURL("https://account.example/account/safe/realname");
    }

    /// <summary>
    /// 检查闪电大厅所有分类的红点
    /// </summary>
    public bool CheckFlashRedPointt()
    {
        //VIP礼包
        for (int i = 1; i <= Instance.GetViplvl(); i++)
        {
            // Checks every level from 1 up to the player's VIP level; with a level of 0 or less,
            // no level is checked.
            if (Instance.IsCanGetDayVipLvl(i))
            {
                return true;
            }
        }

        //游戏登录
        if (Instance.IsLoginByFlashCenter() && Instance.IsCanGetLoppyLoginAward())
        {
            return true;
        }
        //绑定手机
        if (!Instance.IsBindMobile() || Instance.IsCanGetBindMobileReward())
        {
            // An unbound phone also produces a red point, and so does an unset adult flag below.
            // FlashTagbtn.IsHaveRedPoint repeats these rules per tab, so the two must stay in
            // step.
            return true;
        }
        //实名认证
        if (!Instance.IsAduit() || Instance.IsCanAuditReward())
        {
            return true;
        }
        return false;
    }
}
