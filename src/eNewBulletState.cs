/// <summary>
/// Two path kinds: StraightLine 0, the default, and Parabolic 1.
/// </summary>
public enum eNewBulletState : int {
    eNewBulletState_StraightLine = 0,
    eNewBulletState_Parabolic = 1,
}
