/// <summary>
/// Nor 0 is the default, then Create 1 and DestroySelf 2.
/// </summary>
public enum eMoveState : int {
    eMoveState_Nor = 0,
    eMoveState_Create = 1,
    eMoveState_DestroySelf = 2,
}
