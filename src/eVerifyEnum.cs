/// <summary>
/// Verified quantities numbered 0 to 6; Max, at 7, equals their count.
/// </summary>
public enum eVerifyEnum : int {
    eVerifyEnum_Distance = 0,
    eVerifyEnum_Coin = 1,
    eVerifyEnum_Combo = 2,
    eVerifyEnum_StarScore = 3,
    eVerifyEnum_OtherScore = 4,
    eVerifyEnum_ScoreAddition = 5,
    eVerifyEnum_LevelHpScore = 6,
    eVerifyEnum_Max = 7,
}
