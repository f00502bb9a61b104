using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Boss mode's server side: entering a fight, buying attempts and the boss level config. The
/// replies fill BossConfigData and the level info read through IBaseBossConfig.
/// </summary>
public class BossNetWork : ISingleton<BossNetWork>, IBaseBossConfig
{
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
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Buys one attempt; the reply raises BossConfigData.mResidueNum and calls callBack.
	/// </summary>
	public void AskBossBuyPlayTime(Action callBack)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Reads the boss level config; callBack gets whether it succeeded.
	/// </summary>
	public void AskBossConfig(Action<bool> callBack)
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Reads the cost of an extra attempt into BossConfigData.
	/// </summary>
	public void AskBossPlayTimeCost()
	{
		throw new System.NotImplementedException();
	}

	/// <summary>
	/// Reports the end of the fight (1 = won) to the server.
	/// </summary>
	public void BossEndFinish(int result)
	{
		throw new System.NotImplementedException();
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
