/// <summary>
/// Statistic categories run from 1 to 4; none, at 0, is the default.
/// </summary>
public enum eDataAnalysisStatistics : int {
    none = 0,
    challengeBoss = 1,
    characterOwn = 2,
    initiativePropUse = 3,
    physicalLottery = 4,
}
