/// <summary>
/// The awards of one drop rank tier. strRange is "start-end" (ranks, both included); the award
/// arrays are parallel, one entry per award.
/// </summary>
public class RankRangeAwardData
{
    public string strRange;
    public int nStartRank;
    public int nEndRank;

    public string[] strNames;
    public int[] nAwardPelrimex;
    public int[] nNumber;
    public int[] nTypes;
    public string[] strImagURLs;

    public void InitArray(int count)
    {
        strNames = new string[count];
        nAwardPelrimex = new int[count];
        nNumber = new int[count];
        nTypes = new int[count];
        strImagURLs = new string[count];
    }
}
