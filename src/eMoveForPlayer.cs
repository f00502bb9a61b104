/// <summary>
/// Nor 0 is the default, followed by Same 1 and Reverse 2.
/// </summary>
public enum eMoveForPlayer : int {
    eMoveForPlayer_Nor = 0,
    eMoveForPlayer_Same = 1,
    eMoveForPlayer_Reverse = 2,
}
