/*
 * Serves the endless boss fight's settings from the bundled LocalBossConfig text, which the
 * constructor of the lazy singleton decodes once from JSON into a BossLevelInfo. The getters read
 * health, skills, props and damage values from it. When the level info or its prop info is
 * missing, they log an error and return empty or zero values instead. BossEndFinish ends endless
 * bossing and resets the boss through BossManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;

public class BossLocalData : IBaseBossConfig
{
	private BossLevelInfo mCurrentUsedLevelInfo;

	public BossLocalData()
	{
		string strConfigFile = ReaderCSVMgr.GetConfigText("LocalBossConfig");
		Hashtable kBossHashtable = (Hashtable)MiniJSON2.jsonDecode(strConfigFile);
		JSONReader mjson = new JSONReader();
		// A decode that does not yield a BossLevelInfo leaves the field null, which each getter
		// checks.
		mCurrentUsedLevelInfo = mjson.GetObjectFromHashtableWithType(kBossHashtable, typeof(BossLevelInfo)) as BossLevelInfo;
		if (mCurrentUsedLevelInfo == null)
		{
			Debug.LogError("There is not local config for boss");
		}
	}

	private static BossLocalData instance;
    public static BossLocalData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new BossLocalData();
            }
            if (instance == null)
            {
                Debug.LogError("Singleton is null!");
            }
            return instance;
        }
    }

	public void BossEndFinish(int result)
	{
		GameController.SharedInstance.IsBossingInEndless = false;
		BossManager.Instance.Reset();
	}

	public int totalBlood
	{
		get
		{
			if (mCurrentUsedLevelInfo ==null)
			{
				Debug.LogError("There is not local config for boss");
				return 0;
			}
			return mCurrentUsedLevelInfo.boss_blood;
		}
	}

	/// <summary>
	/// 获取技能信息列表
	/// </summary>
	/// <returns>技能信息列表</returns>
	public List<NetBossSkillInfo> GetNetBossSkillList()
	{
		// A new list on each call, so callers that add or remove entries leave the config's list
		// as it is; the entries themselves are shared.
		List<NetBossSkillInfo> kList = new List<NetBossSkillInfo>();
		if (mCurrentUsedLevelInfo == null)
		{
			Debug.LogError("There is not local config for boss");
		}
		else
		{
			foreach (NetBossSkillInfo kItem in mCurrentUsedLevelInfo.skill_info)
			{
				kList.Add(kItem);
			}
		}
		return kList;
	}


	/// <summary>
	/// 当前boss的战略选择的道具的信息
	/// </summary>
	/// <returns>道具的信息</returns>
	public NetBossPropInfo GetCurrentBossPropInfo()
	{
		if (mCurrentUsedLevelInfo == null)
		{
			Debug.LogError("There is not local config for boss");
			// A blank NetBossPropInfo stands in for missing config; AddProp then logs when its
			// prop_list is null or empty.
			return new NetBossPropInfo();
		}
		NetBossPropInfo kInfo = mCurrentUsedLevelInfo.prop_info;
		if (kInfo == null)
		{
			Debug.LogError("There is not local config for boss");
			return new NetBossPropInfo();
		}
		return kInfo;
	}
	/// <summary>
	/// 获取boss武器对Boss的伤害
	/// </summary>
	/// <param name="id">武器Id</param>
	/// <returns>对Boss的伤害值</returns>
	public int GetWeaponDamage2BossById(int id)
	{
		List<NetBossSkillInfo> kSkillList = GetNetBossSkillList();
		foreach (NetBossSkillInfo kItem in kSkillList)
		{
			if (kItem.skill_id == id)
			{
				// The first match by skill_id wins; unknown ids give 0.
				return kItem.skill_damage_to_boss;
			}
		}
		return 0;
	}
	/// <summary>
	/// 获取道具对boss的伤害
	/// </summary>
	public int GetPropDamage2BossById(int id)
	{
		NetBossPropInfo kPropInfo = GetCurrentBossPropInfo();
		ArrayList kList = kPropInfo.prop_list;
		// Each entry is cast to NetPropListInfo; the first matching prop_id wins and unknown ids
		// give 0.
		foreach (NetPropListInfo kItem in kList)
		{
			if (kItem.prop_id == id)
			{
				return kItem.prop_damage_to_boss;
			}
		}
		return 0;
	}
}
