/// <summary>
/// Number kinds 0 to 3: Score, Distance, Coin and Gain.
/// </summary>
public enum eNumState : int {
    eNumState_Score = 0,
    eNumState_Distance = 1,
    eNumState_Coin = 2,
    eNumState_Gain = 3,
}
