using System.Collections.Generic;

/// <summary>
/// Prize sets by prize id (FubenConfigData.nFristPassAwardID, nPassAwardID1..3). The sets come
/// from Config/PrizeShowData: {"prizeId": [ {PrizeShowData fields}, ... ]}.
/// </summary>
public class PrizeDataMgrMgr
{
    static PrizeDataMgrMgr instance;

    public Dictionary<int, List<PrizeShowData>> mDicPrizeData = new Dictionary<int, List<PrizeShowData>>();

    public static PrizeDataMgrMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PrizeDataMgrMgr();
                instance.LoadPrizeData();
            }
            return instance;
        }
    }

    void LoadPrizeData()
    {
        string text = ReaderCSVMgr.GetConfigText("PrizeShowData");
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        Dictionary<int, List<PrizeShowData>> data = JSONReader.ConvertValue(MiniJSON2.jsonDecode(text),
            typeof(Dictionary<int, List<PrizeShowData>>), null) as Dictionary<int, List<PrizeShowData>>;
        if (data != null)
        {
            mDicPrizeData = data;
        }
    }

    /// <summary>
    /// The prizes of the set; null when there is no such set.
    /// </summary>
    public List<PrizeShowData> GetPrizeInfo(int nPrizeId)
    {
        List<PrizeShowData> list = null;
        mDicPrizeData.TryGetValue(nPrizeId, out list);
        return list;
    }
}
