/// <summary>
/// Item config row (Config/ItemData), keyed by nItemID: 1001 coins, 1002 diamonds, ... nItemType is
/// an eItemType value; nPropCurrencyType is the item id paid with (1 coin, 2 diamond in PropItem).
/// </summary>
public class ItemData
{
    public int nItemID;

    public string strItemName;

    public string strDes;

    public string strFirstBuyDes;

    public string strGuideTip;

    public int nItemType;

    public int nItemIcon;

    public float nPrice;

    public int nPropCurrencyType;

    public int nPropFuctionType;

    public int nPropFuctionValue;

    public int nFirstBuyFucntionValue;

    public int nSaleState;

    public int nShopState;

    public int bIsShowPropUI;

    public string sSDKShopItemID;
}
