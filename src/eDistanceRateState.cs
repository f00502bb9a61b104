/// <summary>
/// Rate kinds start at 1, so no member has the default value 0.
/// </summary>
public enum eDistanceRateState : int {
    eDistanceRateState_Score = 1,
    eDistanceRateState_Hp = 2,
    eDistanceRateState_EndlessSpeed = 3,
    eDistanceRateState_RankPercent = 4,
}
