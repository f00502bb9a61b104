/// <summary>
/// Configuration record that pairs a pattern ID with an integer array of pattern entries.
/// </summary>
public class ASPatternConfig
{
    public int nPatternID;

    public int[] nPatternArr;
}
