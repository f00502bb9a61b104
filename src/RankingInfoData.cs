/// <summary>
/// One row of the settlement rank list; avatar 1 and 2 pick the portraits.
/// </summary>
public class RankingInfoData
{
    public int rank;
    public int score;
    public string nickname;
    public int avatar;
    public string udid;
}
