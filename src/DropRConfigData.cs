/// <summary>
/// Drop settings for one mode: an array of float drop rates beside an array of level IDs.
/// </summary>
public class DropRConfigData
{
    public int   nMode;

    public float[] fDropRate;

    public int[] nLevelID;
}
