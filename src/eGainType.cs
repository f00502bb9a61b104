/// <summary>
/// Gain kinds: Score 0 as the default, Phy 1 and Coin 2.
/// </summary>
public enum eGainType : int {
    eGainType_Score = 0,
    eGainType_Phy = 1,
    eGainType_Coin = 2,
}
