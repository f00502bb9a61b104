using System.Collections.Generic;

/// <summary>
/// The player's per-level states (PlayerStats.mLevelDataMgr), keyed by level id.
/// </summary>
public class LevelDataMgr
{
    public Dictionary<int, LevelStats> mDicLevelStats = new Dictionary<int, LevelStats>();

    /// <summary>
    /// A level with no state yet gets a new one (first pass).
    /// </summary>
    public LevelStats GetLevelStatsByLevelId(int nLevelId)
    {
        LevelStats stats = null;
        if (!mDicLevelStats.TryGetValue(nLevelId, out stats))
        {
            stats = new LevelStats();
            mDicLevelStats.Add(nLevelId, stats);
        }
        return stats;
    }

    /// <summary>
    /// The level's shown name (FubenConfigData.strFbName); empty when the level has no config.
    /// </summary>
    public string GetLevelNameByLevelID(int nLevelId)
    {
        FubenConfigData config = null;
        if (LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(nLevelId, out config))
        {
            return config.strFbName;
        }
        return string.Empty;
    }
}
