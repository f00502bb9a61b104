/// <summary>
/// Effects run from 1 to 4; the default value 0 names none.
/// </summary>
public enum eSkillEffect : int {
    eSkillEffect_Shield = 1,
    eSkillEffect_AddHp = 2,
    eSkillEffect_Sprint = 3,
    eSkillEffect_ClearObstacle = 4,
}
