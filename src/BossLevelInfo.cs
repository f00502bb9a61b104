using System.Collections.Generic;

/// <summary>
/// One boss level as read from JSON (the "LocalBossConfig" text or the server): blood, skills and
/// props.
/// </summary>
public class BossLevelInfo
{
    public int boss_blood;

    public List<NetBossSkillInfo> skill_info;

    public NetBossPropInfo prop_info;
}
