/// <summary>
/// The level being played (Fuben mode) and its result.
/// </summary>
public class GameLevelMgr
{
    private static GameLevelMgr instance;

    public static GameLevelMgr SharedInstance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameLevelMgr();
            }
            return instance;
        }
    }

    public int LevelToPlay = GlobalConfig.g_FirstLevelId;

    /// <summary>
    /// Stars of the last finished level, set by CalcLevelResult.
    /// </summary>
    public int LevelStar;

    /// <summary>
    /// True when the level config has no level after this one.
    /// </summary>
    public bool IsLastLevel(int nLevelId)
    {
        return !LoadConfigMgr.Instance.mDicFbConfigData.ContainsKey(nLevelId + 1);
    }

    public void CalcLevelResult(bool bIsFirstPass)
    {
        throw new System.NotImplementedException();
    }

    public void UpdateLevelState()
    {
        throw new System.NotImplementedException();
    }

    public void StartLevel()
    {
        throw new System.NotImplementedException();
    }

    public void ResetState()
    {
        throw new System.NotImplementedException();
    }
}
