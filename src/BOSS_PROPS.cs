/// <summary>
/// Boss prop ids as in the prop config (prop_list prop_id).
/// </summary>
public enum BOSS_PROPS : int {
    Blood = 1,
    Shield = 2,
    Missile = 3,
    MysteryBox = 4,
}
