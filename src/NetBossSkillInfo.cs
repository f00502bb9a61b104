using System.Collections.Generic;

/// <summary>
/// A boss skill: its id (BossSkill), the damage it does to the boss when turned back, and its
/// bands by the boss's blood percentage.
/// </summary>
public class NetBossSkillInfo
{
    public int skill_id;

    public int skill_damage_to_boss;

    public List<NetBossSkillConfig> skill_config;
}
