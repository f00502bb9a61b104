/// <summary>
/// Boss box settings: a quality value, a minimum and maximum lottery count, and the sprite name
/// used to show the box.
/// </summary>
public class BossBoxConfigData
{
    public int quality;

    public int lotteryMinNum;

    public int lotteryMaxNum;

    public string strBoxSpriteName;
}
