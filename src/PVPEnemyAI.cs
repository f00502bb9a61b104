/// <summary>
/// The PVP rival run by the game; credited for the pickups of the player.
/// </summary>
public class PVPEnemyAI : ISingleton<PVPEnemyAI>
{
    public void AddCoinScore(int score)
    {
        throw new System.NotImplementedException();
    }

    public void AddStarScore(int score)
    {
        throw new System.NotImplementedException();
    }

    public void AddBoost(float distance)
    {
        throw new System.NotImplementedException();
    }
}
