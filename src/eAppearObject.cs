/// <summary>
/// Nor is 0, real kinds run from 1 to 5, and Max is 6.
/// </summary>
public enum eAppearObject : int {
    eAppearObject_Nor = 0,
    eAppearObject_Main = 1,
    eAppearObject_Shoot = 2,
    eAppearObject_EnemyorBoss = 3,
    eAppearObject_CatchEnemy = 4,
    eAppearObject_Tank = 5,
    eAppearObject_Max = 6,
}
