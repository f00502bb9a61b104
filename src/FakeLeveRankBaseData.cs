/// <summary>
/// One ranking row: a nickname, a head image name and a score.
/// </summary>
public class FakeLeveRankBaseData
{
    public string        strRankNickName;
    public string        strRankHeadName;
    public int           nRankScore;
}
