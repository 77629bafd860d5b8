/*
 * Holds client-side state for the QQ lobby and DaWanKa rewards and derives each reward's state as
 * an EMissionFlag int (Invalid, Reward or Finished). It reads mission flags, packed mission data,
 * player level, server time and config providers to do this. The red-point checks scan config
 * tables and return true at the first reward in the Reward state. DaWanKa info is filled from a
 * server reply by UpdateQQGameUserInfo, which stamps the time that RequestDaWanKaInfo uses to
 * space requests at least 60 seconds apart. The same info is handed to the main player and drives
 * the icon helpers.
 */
using System;
using Games.LogicObj;
using Shark;

public class QQGameData
{
	/// <summary>
	/// Server time in milliseconds at the last reply. The value -1 makes the first
	/// RequestDaWanKaInfo call always send.
	/// </summary>
	public long RequestDaWanKaTime = -1;
	
	public QQGameData()
	{
		// Created up front so level checks can read QQDataWanKaInfo before any reply arrives.
		QQDataWanKaInfo = new SMDQQGameData();
	}
	
	/// <summary>
	/// Checks NewHand, then Daily, then Level, and stops at the first tab that has a claimable
	/// reward.
	/// </summary>
	public bool CheckQQDaTingAllRedPoint()
	{
		if (CheckQQDatingRedPiont((int)QQDaTingUI.TabType.NewHand))
		{
			return true;
		}

		if (CheckQQDatingRedPiont((int)QQDaTingUI.TabType.Daily))
		{
			return true;
		}

		if (CheckQQDatingRedPiont((int)QQDaTingUI.TabType.Level))
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Returns false when no configured reward has this type.
	/// </summary>
	public bool CheckQQDatingRedPiont(int nType)
	{
		foreach (var pair in FB_QQDaTingRewardProvider.Instance.GetData())
		{
			FB_QQDaTingReward reward = pair.Value;

			if (reward.Type == nType)
			{
				if (CheckGetQQDaTingReward(reward) == (int)EMissionFlag.MissionFlag_Reward)
				{
					return true;
				}
			}
		}

		return false;
	}

	public int CheckGetQQDaTingReward(FB_QQDaTingReward reward)
	{
		if (reward == null)
		{
			return (int)EMissionFlag.MissionFlag_Invalid;
		}

		// NewHand state depends on one flag. An unset flag means the reward is claimable, and a
		// set flag means it is Finished.
		if (reward.Type == (int)QQDaTingUI.TabType.NewHand)
		{
			if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMF_QQDaTingNewUser))
			{
				return (int)EMissionFlag.MissionFlag_Reward;
			}

			return (int)EMissionFlag.MissionFlag_Finished;
		}

		if (reward.Type == (int)QQDaTingUI.TabType.Daily)
		{
			// The value is packed: missionData/1000 is the stored day as YYMMDD and
			// missionData%1000 is the claim count for that day. YYMMDD times 1000 stays below
			// 991232000, which fits in an int.
			int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_QQDaTingDaily);
			// Multiplying by 10000 turns milliseconds into the 100-nanosecond ticks that DateTime
			// takes.
			DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
			int curTime = serverTime.Year % 100 * 10000 + serverTime.Month * 100 + serverTime.Day;

			// A stored day earlier than today makes the reward claimable regardless of the count.
			// On the same day, a count above 0 means Finished and a count of 0 means claimable.
			if (missionData /1000 < curTime)
			{
				return (int)EMissionFlag.MissionFlag_Reward;
			}
			else if(missionData %1000 > 0)
			{
				return (int)EMissionFlag.MissionFlag_Finished;
			}
			else if(missionData %1000 == 0)
			{
				return (int)EMissionFlag.MissionFlag_Reward;
			}

			return (int)EMissionFlag.MissionFlag_Invalid;
		}

		// Any other type is treated as a level reward. Param is the required player level, and 0
		// or less means no requirement. For example, Param 30 with player level 25 gives Invalid.
		if (reward.Param > 0 && reward.Param > GameManager.gameManager.PlayerDataPool.AttrData.Level)
		{
			return (int)EMissionFlag.MissionFlag_Invalid;
		}

		// reward.Flag is used directly as the mission flag id that records the claim.
		if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)reward.Flag))
		{
			return (int)EMissionFlag.MissionFlag_Reward;
		}

		return (int)EMissionFlag.MissionFlag_Finished;
	}
	
	/// <summary>
	/// 豪华大玩咖信息
	/// </summary>
	public SMDQQGameData QQDataWanKaInfo { get; private set; }

	public void RequestDaWanKaInfo()
	{
		//相隔60秒，再请求
		if (ServerTimeHelper.CurServerTime - RequestDaWanKaTime >= 60 * 1000)
		{
			CG_RequestQQGameUserInfo_Ask req = new CG_RequestQQGameUserInfo_Ask();
			NetworkSystem.Instance.SendMessage(req);
		}
	}

	public void UpdateQQGameUserInfo(GC_SendQQGameUserInfo_Ret vMsg)
	{
		// Stamped on reply, so the 60-second spacing counts from the last answer received.
		RequestDaWanKaTime = ServerTimeHelper.CurServerTime;

		if (QQDataWanKaInfo == null)
		{
			QQDataWanKaInfo = new SMDQQGameData();
		}

		// Fields are overwritten in place, so holders of this object see the new values.
		QQDataWanKaInfo.Level = vMsg.Level;
		QQDataWanKaInfo.Score = vMsg.Score;
		QQDataWanKaInfo.Binding = vMsg.Binding;
		QQDataWanKaInfo.Discount = vMsg.Discount;

        ObjManager objManager = Singleton<ObjManager>.Instance;
        Obj_MainPlayer obj_MainPlayer = objManager.MainPlayer;
        // With no main player present, the player only receives the data on a later reply.
        if (obj_MainPlayer != null)
        {
			obj_MainPlayer.QQData = this.QQDataWanKaInfo;
		}
    }

	public int CheckGetDaWanKaReward(FB_QQDaWanKaReward reward)
	{
		if (reward == null)
		{
			return (int)EMissionFlag.MissionFlag_Invalid;
		}

		// A reward above the player's current DaWanKa level is Invalid whatever its claim state.
		if (QQDataWanKaInfo.Level < reward.Level)
		{
			return (int)EMissionFlag.MissionFlag_Invalid;
		}

		bool isFinished = false;
		EQQDaWanKaRewardType type = (EQQDaWanKaRewardType)reward.Type;
        if (type == EQQDaWanKaRewardType.Once)
        {
			isFinished = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)reward.Flag);
		}
		else if(type == EQQDaWanKaRewardType.Weekly)
        {
			// Weekly data is packed like the daily one: missionData/1000 is a period key and
			// missionData%1000 is the claim count.
			int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)reward.Flag);
			int endTime = missionData / 1000;
			int count = missionData % 1000;
			int refreshTime = TimeCheckHelp.CheckRefreshTime(endTime, ERefreshType.Weekly);
            // A stored key that differs from what CheckRefreshTime returns marks the count as
            // belonging to an old week, so it is reset to 0.
            if (endTime != refreshTime)
            {
				count = 0;
			}
			isFinished = count > 0;
        }
        else
        {
			// Reward types other than Once and Weekly are always Invalid.
			return (int)EMissionFlag.MissionFlag_Invalid;
		}
		if (!isFinished)
		{
			return (int)EMissionFlag.MissionFlag_Reward;
		}

		return (int)EMissionFlag.MissionFlag_Finished;
	}

	/// <summary>
	/// 获取豪华大玩咖返利元宝奖励
	/// </summary>
	public int CheckGetDaWanKaDiscountYuanBaoReward(FB_QQDaWanKaReward reward)
	{
		if (!HasDaWanKaDiscount())
		{
			return (int)EMissionFlag.MissionFlag_Invalid;
		}

		int level = reward.Level;
		// A level-1 reward needs DaWanKa level 1 or more, and every other reward level needs 2 or
		// more.
		if (level == 1)
		{
			if (QQDataWanKaInfo.Level < 1)
			{
				return (int)EMissionFlag.MissionFlag_Invalid;
			}
		}
		else
		{
			if (QQDataWanKaInfo.Level < 2)
			{
				return (int)EMissionFlag.MissionFlag_Invalid;
			}
		}

		int totalCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_QQDaWanKaTotalDiscountYuanBaoCount);
		// The per-level fetched id is offset from EMD_QQDaWanKaFetchedLevel1: level 1 reads that
		// id and level 2 reads the next one. This relies on the enum values being consecutive.
		int fetchedCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.EMD_QQDaWanKaFetchedLevel1 + level - 1));

		if (totalCount == 0)
		{
			return (int)EMissionFlag.MissionFlag_Invalid;
		}
		
		// Reward is returned while some of the total is left, Finished once fetched has reached it;
		// zero total is Invalid.
		if (totalCount > fetchedCount)
		{
			return (int)EMissionFlag.MissionFlag_Reward;
		}
		
		return (int)EMissionFlag.MissionFlag_Finished;
	}

	public int GetDaWanKaDiscount()
	{
		if (!HasDaWanKaDiscount())
		{
			return 0;
		}

		return QQDataWanKaInfo.Discount;
	}

	public bool HasDaWanKaDiscount()
	{
		// Discounts apply at DaWanKa level 3 or 4, or whenever Binding is set, at any level.
		return QQDataWanKaInfo.Level == 3 || QQDataWanKaInfo.Level == 4 || QQDataWanKaInfo.Binding;
	}

	bool CheckSuperDaWanKaVip(bool Binding, int validTime)
	{
		if (Binding == false)
		{
			return false;
		}

		// CurLocalTime is converted from milliseconds to ticks, the same way server time is
		// converted above.
		DateTime curTime = new DateTime(ServerTimeHelper.CurLocalTime *10000);

		// validTime is read as seconds after 1970-01-01 in local time. A positive remaining span
		// means the VIP status is still valid.
		TimeSpan remaining = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(validTime) - curTime;
		double cdTime = remaining.TotalSeconds;
		if (cdTime <= 0)
		{
			return false;
		}

		return true;
	}
	
	public bool CheckDaWanKaAllRedPoint()
	{
		var totalCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_QQDaWanKaTotalDiscountYuanBaoCount);
		var fetchCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_QQDaWanKaFetchedDiscountYuanBaoCount);
		// Checks Once, then Weekly, then the rebate for each configured DaWanKa level, returning
		// at the first claimable one.
		if (CheckDaWanKaRedPiont((int)EQQDaWanKaRewardType.Once))
		{
			return true;
		}

		if (CheckDaWanKaRedPiont((int)EQQDaWanKaRewardType.Weekly))
		{
			return true;
		}

		foreach (FB_QQDaWanKa fbDaWanKa in FB_QQDaWanKaProvider.Instance.ListData)
		{
			if (CheckFanLiYuanbaoCanGet(fbDaWanKa.Level) == true)
            {
				return true;

			}
		}

	

		return false;
	}
	
	public bool CheckDaWanKaRedPiont(int nType)
	{
		foreach (var pair in FB_QQDaWanKaRewardProvider.Instance.GetData())
		{
			FB_QQDaWanKaReward reward = pair.Value;

			// Matches on the reward's Type, with Once or Weekly type values as the key.
			if (reward.Type == nType)
			{
				if (CheckGetDaWanKaReward(reward) == (int)EMissionFlag.MissionFlag_Reward)
				{
					return true;
				}
			}
		}

		return false;
	}

    public bool CheckFanLiYuanbaoCanGet(int lvl)
    {
		var totalCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_QQDaWanKaTotalDiscountYuanBaoCount);
		var fetchCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_QQDaWanKaFetchedDiscountYuanBaoCount);
		// True only when the total exceeds the fetched count and the player's DaWanKa level equals
		// lvl exactly. For example, total 5 with 5 fetched gives false. This reads the single
		// fetched counter, not the per-level ones.
		if (totalCount <= fetchCount || QQDataWanKaInfo.Level != lvl)
        {
			return false;
		}
		return true;
	}
	/// <summary>
	/// Rebate dot for DaWanKa level 1.
	/// </summary>
	public bool CheckLeftRewardRedPoint()
    {
		if (CheckFanLiYuanbaoCanGet(1) == false)
        {
			return false;
        }
		return true;
    }
	/// <summary>
	/// Rebate dot for DaWanKa level 2.
	/// </summary>
	public bool CheckLeftSuperRewardRedPoint()
    {
		if (CheckFanLiYuanbaoCanGet(2) == false)
        {
			return false;
		}
		return true;
	}
	
	public void SetDaWanKaIcon(UISprite sprite)
	{
		SetDaWanKaIcon(sprite, QQDataWanKaInfo);
	}
	
	public void SetDaWanKaIcon(UISprite sprite, SMDQQGameData data)
	{
		if (sprite == null)
		{
			return;
		}
		
		// The icon is hidden when there is no data or EnvUtils.IsLyQQ() is false.
		if (data == null || !EnvUtils.IsLyQQ())
		{
			sprite.gameObject.SetActive(false);
			return;
		}

		int iconLevel = data.Level;
		sprite.gameObject.SetActive(true);
		// The sprite name is "blueIcon" plus the level; level 3 gives "blueIcon3" and level 0
		// gives "blueIcon0".
		UIChecker.SetSprite(sprite, "blueIcon" + iconLevel.ToString());
	}
}
