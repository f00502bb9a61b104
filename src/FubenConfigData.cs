/// <summary>
/// Level config row (Config/FubenConfigData), keyed by level id (300001...). strFbName is the
/// level's shown number ("1", "2"...). The consume arrays are parallel: item pelrimex and counts.
/// </summary>
public class FubenConfigData
{
    public string strFbName;

    public int nLevelLength;

    public int[] NormalCompConsumePelrimex;

    public int[] NormalCompConsumeNumbers;

    public int[] OneKeyCompConsumeNumbers;

    public int nFristPassAwardID;

    public int nPassAwardID1;

    public int nPassAwardID2;

    public int nPassAwardID3;
}
