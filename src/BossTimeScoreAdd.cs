/// <summary>
/// Maps a numeric range, bounded by minRange and maxRange, to a score bonus, keyed by id.
/// </summary>
public class BossTimeScoreAdd
{
    public int id;

    public int minRange;

    public int maxRange;

    public int scoreAdd;
}
