/// <summary>
/// Cooldown and damage of a skill while the boss's blood percentage is between min and max.
/// </summary>
public class NetBossSkillConfig
{
    public int min_blood_percentage;

    public int max_blood_percentage;

    public int skill_cd_time;

    public int skill_damage;
}
