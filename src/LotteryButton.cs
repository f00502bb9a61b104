/// <summary>
/// A draw button from the lottery data: draws per press, price, currency (cost_by 1 integral, 2
/// diamond, 3 coin, 4 award ticket) and discount (rate in percent, end time).
/// </summary>
public class LotteryButton
{
    public int times;

    public int cost_count;

    public int cost_by;

    public int discount_rate;

    public int discount_endtime;
}
