/// <summary>
/// One goods entry of a first-buy gift: a PrizeGoodsType value, its id and count.
/// </summary>
public class FirstBuyAwardItem
{
    public int goodstype;

    public int goodsid;

    public int goodsnum;
}
