/// <summary>
/// One row of the endless score ranking or of the drop ranking, as the server sends it.
/// </summary>
public class EndlessRankData
{
    public int rank;
    public int score;
    public int drops;
    public string name;
    public string roleid;
    public int themeid;
}
