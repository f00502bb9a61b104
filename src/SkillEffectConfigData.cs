/// <summary>
/// Pairs a skill effect type with an effect name string.
/// </summary>
public class SkillEffectConfigData
{
    public int nSkillEffectType;

    public string strSkillEffect;
}
