/// <summary>
/// One prize as shown in reward lists: kind, id, count, and a name for physical prizes.
/// </summary>
public class PrizeShowData
{
    public PrizeGoodsType eGoodsType;

    public int nGoodsId;

    public int nGoodsNum;

    public string strItemName;
}
