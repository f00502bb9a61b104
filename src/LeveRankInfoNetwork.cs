/// <summary>
/// Sends a finished level's result to the rank server.
/// </summary>
public class LeveRankInfoNetwork : ISingleton<LeveRankInfoNetwork>
{
    public void UpdateLevelRankData(int nScore)
    {
        throw new System.NotImplementedException();
    }
}
