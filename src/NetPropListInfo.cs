/// <summary>
/// One boss prop (BOSS_PROPS id), its weight in the draw and its damage to the boss.
/// </summary>
public class NetPropListInfo
{
    public int prop_id;

    public int prop_weight;

    public int prop_damage_to_boss;
}
