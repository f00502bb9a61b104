/// <summary>
/// The effects shown on the player: pickups, collecting, revive and jumps.
/// </summary>
public enum PlayerParticleEffect
{
    CoinCollect,
    FuHuo,
    GetProp,
    Get_Star,
    JumpBullt,
    LongBounceRush,
    ObjectGrab
}
