/// <summary>
/// The PVP match flow around a run: result screen and the way back to the PK page.
/// </summary>
public class PVPLogic : ISingleton<PVPLogic>
{
    public void OnEndGameUIShow()
    {
        throw new System.NotImplementedException();
    }

    public void OnExitGame(int nScore, int nCoinCount)
    {
        throw new System.NotImplementedException();
    }
}
