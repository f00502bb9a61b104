/// <summary>
/// Weapon config row (Config/WeaponInitData), keyed by the character's weaponId.
/// </summary>
public class WeaponInitData
{
}
