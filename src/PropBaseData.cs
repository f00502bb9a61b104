/// <summary>
/// An in-run prop (item of type 4) with its upgrade level: PropDataMgr keeps one per prop and
/// recomputes nPropFunctionValue and the next level's cost when the level changes.
/// </summary>
public class PropBaseData
{
    public int nPropID;

    public string strPropName;

    public int nItemIcon;

    public int nPropFunctionType;

    public int nIntialFunctionValue;

    public int nPropFunctionValue;

    public int nPropLeve;

    public int nPropMaxLeve;

    public int nCostItemID;

    public float nCostItemNum;

    public string strGuidTip;

    /// <summary>
    /// True once the prop's guide tip has been shown.
    /// </summary>
    public bool bIsTip;

    public PropBaseData(ItemData data)
    {
        nPropID = data.nItemID;
        strPropName = data.strItemName;
        nItemIcon = data.nItemIcon;
        nPropFunctionType = data.nPropFuctionType;
        nIntialFunctionValue = data.nPropFuctionValue;
        nPropFunctionValue = data.nPropFuctionValue;
        strGuidTip = data.strGuideTip;
        nPropLeve = 1;
        nPropMaxLeve = 0;
        nCostItemID = data.nPropCurrencyType;
        nCostItemNum = data.nPrice;
        PropUpLeveConfig propUpLeveConfig;
        if (LoadConfigMgr.Instance.mDicPropUpLeveData.TryGetValue(nPropID, out propUpLeveConfig))
        {
            nPropMaxLeve = propUpLeveConfig.nMaxLeve;
        }
    }
}
