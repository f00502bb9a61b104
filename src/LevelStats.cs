/// <summary>
/// The player's state for one level. A level not yet cleared counts as first pass.
/// </summary>
public class LevelStats
{
    public bool bIsFirstPass = true;
}
