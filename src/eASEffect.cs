/// <summary>
/// Effect pelrimex; Nor (-1) sits below the indexed values starting at 0.
/// </summary>
public enum eASEffect : int {
    eASEffect_Nor = -1,
    eASEffect_Coin = 0,
    eASEffect_Start1 = 1,
    eASEffect_Start2 = 2,
}
