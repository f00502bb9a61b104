/// <summary>
/// Rate bands (Config/TrackDistanceRateConfigData), keyed by eDistanceRateState. The three arrays
/// are parallel: band i runs from nMinDistanceStage[i] to nMaxDistanceStage[i] with nRate[i].
/// </summary>
public class TrackDistanceRateConfigData
{
    public int[] nMinDistanceStage;

    public int[] nMaxDistanceStage;

    public int[] nRate;
}
