/// <summary>
/// Factory of the boss's weapons (lance, rattler, poison gas, clamp).
/// </summary>
public class BossWeaponController : BossFactory
{
}
