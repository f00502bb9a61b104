/// <summary>
/// Weapon states numbered 0 to 2, with nomalWeapon as the default.
/// </summary>
public enum ePlayerGunState : int {
    nomalWeapon = 0,
    catchWeapon = 1,
    justImpactWeapon = 2,
}
