/// <summary>
/// Statistics tags for currency changes. Some callers pass the name (ToString) and some the number
/// ((int) as text), so both must stay stable.
/// </summary>
public enum eStatisticsSDK : int {
    START_LEVEL_ENERGY = 1,
    ONE_KEY_FUBEN = 2,
    LEVEL_PASS_ACHIVE = 3,
    InGameAdd = 4,
    eStatisticsSDK_EndlessCollectModeCoin = 5,
    eStatisticsSDK_EndlessComparisonModeCoin = 6,
    eStatisticsSDK_LevelPassAward = 7,
    eStatisticsSDK_LevelRewardDoubleGold = 8,
    eStatisticsSDK_SuperComplete = 9,
    eStatisticsSDK_UseEnergyNextGame = 10,
}
