/// <summary>
/// Anti-cheat tally of where a run's score came from, one total per eVerifyEnum.
/// </summary>
public class ScoreVerify
{
    private static ScoreVerify instance;

    public static ScoreVerify Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ScoreVerify();
            }
            return instance;
        }
    }

    private float[] mVerifyDatas = new float[(int)eVerifyEnum.eVerifyEnum_Max];

    public void AddVeriftData(eVerifyEnum type, float value)
    {
        mVerifyDatas[(int)type] += value;
    }

    /// <summary>
    /// A new run starts with no tallies.
    /// </summary>
    public void Reset()
    {
        mVerifyDatas = new float[(int)eVerifyEnum.eVerifyEnum_Max];
    }

    /// <summary>
    /// Checks the final score against the tallied sources: the distance (GamePlayer.DistanceScore
    /// a unit), coins, combos, stars, other awards and level health, raised by the score bonus
    /// (hundredths of a percent). A score above that, plus one for rounding, is not valid.
    /// </summary>
    public bool Verify(int totalScore)
    {
        float sum = mVerifyDatas[(int)eVerifyEnum.eVerifyEnum_Distance] * GamePlayer.DistanceScore
            + mVerifyDatas[(int)eVerifyEnum.eVerifyEnum_Coin]
            + mVerifyDatas[(int)eVerifyEnum.eVerifyEnum_Combo]
            + mVerifyDatas[(int)eVerifyEnum.eVerifyEnum_StarScore]
            + mVerifyDatas[(int)eVerifyEnum.eVerifyEnum_OtherScore]
            + mVerifyDatas[(int)eVerifyEnum.eVerifyEnum_LevelHpScore];
        float max = sum * (10000f + mVerifyDatas[(int)eVerifyEnum.eVerifyEnum_ScoreAddition]) / 10000f;
        return totalScore <= max + 1f;
    }

    /// <summary>
    /// The tallies in eVerifyEnum order, comma separated, distance rounded down.
    /// </summary>
    public string GetDetailString()
    {
        string str = string.Empty;
        for (int i = 0; i < mVerifyDatas.Length; i++)
        {
            if (i > 0)
            {
                str += ",";
            }
            str += (int)mVerifyDatas[i];
        }
        return str;
    }
}
