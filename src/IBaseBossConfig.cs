using System.Collections.Generic;

/// <summary>
/// Config source of a boss fight: BossLocalData in the endless run, BossNetWork in boss mode.
/// </summary>
public interface IBaseBossConfig
{
	int totalBlood { get; }

	void BossEndFinish(int result);

	List<NetBossSkillInfo> GetNetBossSkillList();

	NetBossPropInfo GetCurrentBossPropInfo();

	int GetWeaponDamage2BossById(int id);

	int GetPropDamage2BossById(int id);
}
