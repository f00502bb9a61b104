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
    /// Checks the final score against the tallied sources.
    /// </summary>
    public bool Verify(int totalScore)
    {
        throw new System.NotImplementedException();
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
