/// <summary>
/// Prize row of the lottery panel (Config/LotteryConfigData).
/// </summary>
public class LotteryConfigData
{
    public string lottery_name;

    public COST_BY_TYPE cost_by;

    public int order;

    public bool visible;
}
