/// <summary>
/// Nor, at -1, lies below the 0-based Coin, MinStar and BigStar values.
/// </summary>
public enum eASPropState : int {
    eASPropState_Nor = -1,
    eASPropState_Coin = 0,
    eASPropState_MinStar = 1,
    eASPropState_BigStar = 2,
}
