using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Boss mode's server side: entering a fight, buying attempts and the boss level config. The
/// replies fill BossConfigData and the level info read through IBaseBossConfig.
/// </summary>
public class BossNetWork : ISingleton<BossNetWork>, IBaseBossConfig
{
	public const string MSG_BOSS_CONFIG = "boss/bossConfig";
	public const string MSG_BOSS_PLAY_TIME_COST = "boss/playTimeCost";
	public const string MSG_BOSS_BUY_PLAY_TIME = "boss/buyPlayTime";
	public const string MSG_BOSS_ENTER = "boss/enterBoss";
	public const string MSG_BOSS_END = "boss/bossEnd";

	private IMyNetwork net = new RealNetwork(GlobalConfig.SERVER_URL);

	private BossLevelInfo mCurrentUsedLevelInfo;

	/// <summary>
	/// Id of the boss level being fought.
	/// </summary>
	public int CurrentLevelId;

	/// <summary>
	/// Asks the server to enter a fight; the reply refreshes BossConfigData (attempts left), hides
	/// the wait UI and calls callBack.
	/// </summary>
	public void RequestToEnterBoss(Action callBack)
	{
		// The server takes a try when one is left and answers the tries held before; the screens
		// check that number, then it drops to what is left.
		net.PostMessage(MSG_BOSS_ENTER, delegate(Hashtable ht)
		{
			CommonDialogMgr.Instance.WaitUI(false);
			Hashtable data = ReadData(ht);
			if (data == null)
			{
				return;
			}
			BossConfigData.Instance.mResidueNum = JSONTools.ReadInt(data["residue_num"]);
			callBack();
			BossConfigData.Instance.mResidueNum = System.Math.Max(0, BossConfigData.Instance.mResidueNum - 1);
		}, NewRequest());
	}

	/// <summary>
	/// Buys one attempt; the reply raises BossConfigData.mResidueNum and calls callBack.
	/// </summary>
	public void AskBossBuyPlayTime(Action callBack)
	{
		net.PostMessage(MSG_BOSS_BUY_PLAY_TIME, delegate(Hashtable ht)
		{
			Hashtable data = ReadData(ht);
			if (data == null)
			{
				return;
			}
			BossConfigData.Instance.mResidueNum = JSONTools.ReadInt(data["residue_num"]);
			callBack();
		}, NewRequest());
	}

	/// <summary>
	/// Reads the boss level config; callBack gets whether it succeeded.
	/// </summary>
	public void AskBossConfig(Action<bool> callBack)
	{
		net.PostMessage(MSG_BOSS_CONFIG, delegate(Hashtable ht)
		{
			Hashtable data = ReadData(ht);
			BossLevelInfo info = null;
			if (data != null && data["level_info"] is Hashtable)
			{
				info = new JSONReader().GetObjectFromHashtableWithType((Hashtable)data["level_info"], typeof(BossLevelInfo)) as BossLevelInfo;
			}
			if (info != null)
			{
				mCurrentUsedLevelInfo = info;
				CurrentLevelId = JSONTools.ReadInt(data["level_id"]);
				BossConfigData.Instance.mResidueNum = JSONTools.ReadInt(data["residue_num"]);
			}
			callBack(info != null);
		}, NewRequest());
	}

	/// <summary>
	/// Reads the cost of an extra attempt into BossConfigData.
	/// </summary>
	public void AskBossPlayTimeCost()
	{
		net.PostMessage(MSG_BOSS_PLAY_TIME_COST, delegate(Hashtable ht)
		{
			Hashtable data = ReadData(ht);
			if (data == null)
			{
				return;
			}
			BossConfigData.Instance.mCostType = JSONTools.ReadInt(data["cost_type"]);
			BossConfigData.Instance.mCostCount = JSONTools.ReadInt(data["cost_count"]);
		}, NewRequest());
	}

	/// <summary>
	/// Reports the end of the fight (1 = won) to the server.
	/// </summary>
	public void BossEndFinish(int result)
	{
		Hashtable request = NewRequest();
		request.Add("level_id", CurrentLevelId);
		request.Add("result", result);
		net.PostMessage(MSG_BOSS_END, delegate(Hashtable ht)
		{
			Hashtable data = ReadData(ht);
			if (data != null)
			{
				BossConfigData.Instance.mResidueNum = JSONTools.ReadInt(data["residue_num"]);
			}
		}, request);
	}

	private static Hashtable NewRequest()
	{
		Hashtable request = new Hashtable();
		request.Add("uid", PlayerInfoDataMgr.g_Udid);
		return request;
	}

	/// <summary>
	/// The reply's data, or null when there is no reply or it is an error.
	/// </summary>
	private static Hashtable ReadData(Hashtable ht)
	{
		if (ht == null || JSONTools.ReadInt(ht["error_code"]) != 0)
		{
			return null;
		}
		return ht["data"] as Hashtable;
	}

	public int totalBlood
	{
		get
		{
			return mCurrentUsedLevelInfo.boss_blood;
		}
	}

	public List<NetBossSkillInfo> GetNetBossSkillList()
	{
		return mCurrentUsedLevelInfo.skill_info;
	}

	public NetBossPropInfo GetCurrentBossPropInfo()
	{
		return mCurrentUsedLevelInfo.prop_info;
	}

	public int GetWeaponDamage2BossById(int id)
	{
		foreach (NetBossSkillInfo kItem in mCurrentUsedLevelInfo.skill_info)
		{
			if (kItem.skill_id == id)
			{
				return kItem.skill_damage_to_boss;
			}
		}
		return 0;
	}

	public int GetPropDamage2BossById(int id)
	{
		foreach (NetPropListInfo kItem in mCurrentUsedLevelInfo.prop_info.prop_list)
		{
			if (kItem.prop_id == id)
			{
				return kItem.prop_damage_to_boss;
			}
		}
		return 0;
	}
}
