/// <summary>
/// A lottery prize from the lottery data. type is a PrizeGoodsType value; cost_by lists the tabs
/// (digits of LotteryType) it is drawn in; img is the picture of a physical prize.
/// </summary>
public class LotteryItem
{
    public int id;

    public int type;

    public int award_id;

    public int award_level;

    public string cost_by;

    public string img;

    public int item_count;

    public string lotter_name;

    public int visible;
}
