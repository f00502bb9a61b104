using System.Collections.Generic;

/// <summary>
/// The player's level results and rank data (PlayerStats.mGameLeveMgr): best score and stars per
/// level, the endless rank ranges and the per-level rank ranges.
/// </summary>
public class GameLeveDataMgr
{
    public Dictionary<int, int> mDicLevelScore = new Dictionary<int, int>();

    public Dictionary<int, int> mDicLevelStar = new Dictionary<int, int>();

    public Dictionary<int, LevelRankRangeData> mDicLevelRankRangeData = new Dictionary<int, LevelRankRangeData>();

    public RankRangeData mRankRangeData;

    /// <summary>
    /// Sum of the best stars of all levels.
    /// </summary>
    public int GetTotleLevelStar()
    {
        int total = 0;
        foreach (int star in mDicLevelStar.Values)
        {
            total += star;
        }
        return total;
    }

    /// <summary>
    /// Keeps the best score and the best stars of the level.
    /// </summary>
    public void UpdateMyRankData(int nLevelId, int nScore, int nStar)
    {
        int oldScore = 0;
        if (!mDicLevelScore.TryGetValue(nLevelId, out oldScore) || nScore > oldScore)
        {
            mDicLevelScore[nLevelId] = nScore;
        }

        int oldStar = 0;
        if (!mDicLevelStar.TryGetValue(nLevelId, out oldStar) || nStar > oldStar)
        {
            mDicLevelStar[nLevelId] = nStar;
        }
    }

    /// <summary>
    /// The rank of the level's best score in the level's rank ranges; 0 while the ranges are not
    /// known.
    /// </summary>
    public int GetMyLevelRank(int nLevelId)
    {
        LevelRankRangeData data = GetLevelRankRangeData(nLevelId);
        if (data == null || !data.HasBeenFilled)
        {
            return 0;
        }
        int score = 0;
        mDicLevelScore.TryGetValue(nLevelId, out score);
        return data.CalculateRank(score);
    }

    /// <summary>
    /// Null when the level has no rank ranges.
    /// </summary>
    public LevelRankRangeData GetLevelRankRangeData(int nLevelId)
    {
        LevelRankRangeData data = null;
        mDicLevelRankRangeData.TryGetValue(nLevelId, out data);
        return data;
    }

    public void UpdateRankRangeData(RankRangeData rankRangeData)
    {
        mRankRangeData = rankRangeData;
    }

    public RankRangeData GetRankRangeData()
    {
        return mRankRangeData;
    }
}
