/// <summary>
/// Score ranges and player counts of one level's rank list; the same data as the endless
/// RankRangeData.
/// </summary>
public class LevelRankRangeData : RankRangeData
{
}
