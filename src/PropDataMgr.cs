/*
 * Builds, on first use, one shared list of prop entries from the loaded item table. It moves each
 * prop's level and guide flag to and from string-keyed dictionaries for saving. Only items of the
 * prop type become entries. Loading saved levels writes them into the matching entries and then
 * recomputes each one's function value and next-level cost from the upgrade table in LoadConfigMgr
 * through UpdatePropData.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropDataMgr
{
    // 单例
    private static PropDataMgr instance;


    /// <summary>
    /// Filled once by InitDate in the order the item dictionary enumerates; GetPropBaseData and
    /// every save and load method walk this list.
    /// </summary>
    public List<PropBaseData> mListPropBaseData = new List<PropBaseData>();//全局道具基础数据
    private Dictionary<string, object> mPropDataToDic   = new Dictionary<string, object>();//存储道具等级
    private Dictionary<string, object> mPropGuideDataToDic   = new Dictionary<string, object>();//存储道具是否引导

    private PropDataMgr()
    {
        // Loading runs inside the constructor, so the list is already filled when Instance first
        // returns.
        this.InitDate();
    }

    public static PropDataMgr Instance
    {
        get
        {
            // The first read builds the manager, which triggers the item config load; every later
            // read returns that same object.
            if (instance == null)
            {
                instance = new PropDataMgr();
            }
            return instance;
        }
    }

    private void InitDate()
    {
        //加载道具数据
        mListPropBaseData.Clear();
        // The item dictionary is read only after this load call, so InitDate sees whatever
        // LoadItemData leaves in mDicItemData.
        LoadConfigMgr.Instance.LoadItemData();
        ItemData itemData = null;
        Dictionary<int, ItemData> mDicItemData = LoadConfigMgr.Instance.mDicItemData;
        foreach (int key in mDicItemData.Keys)
        {
            itemData = mDicItemData[key];
            // Items of any other type are skipped, so GetPropBaseData returns null for their ids.
            if(itemData.nItemType == (int)eItemType.ItemType_Prop)
            {
                //这里之词奥实例化一个PropBaseData，不存数据库数据，因为这里的数据可以热更新，存了之后可能不会更新
                PropBaseData data = new PropBaseData(mDicItemData[key]);
                mListPropBaseData.Add(data);
            }
        }
    }

    /// <summary>
    /// 返回道具基础以及强化数据
    /// </summary>
    /// <param name="propID"></param>
    /// <returns></returns>
    public PropBaseData GetPropBaseData(int propID)
    {
        // Linear search over the list; with repeated ids the first entry wins, and a missing id is
        // logged and gives null.
        PropBaseData result = mListPropBaseData.Find((PropBaseData data) =>
        {
            return data.nPropID == propID;
        });
        if (result == null)
        {
            Debug.Log("not find propID = " + propID);
        }

        return result;
    }


    /// <summary>
    /// 保存等级数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, object> SavePropData()
    {
        // The same dictionary is cleared and refilled on every call, so an earlier result held by
        // a caller changes too. Keys are PelriMex as strings, so 1004 becomes "1004".
        mPropDataToDic.Clear();
        for (int i = 0; i < mListPropBaseData.Count; i++)
        {
            // Dictionary.Add throws ArgumentException if two entries share an nPropID, because
            // both would map to the same string key.
            mPropDataToDic.Add(mListPropBaseData[i].nPropID.ToString(), mListPropBaseData[i].nPropLeve);
        }

        return mPropDataToDic;
    }

    /// <summary>
    /// 保存是否道具引导数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, object> SaveTipPropData()
    {
        // Same reuse and key format as SavePropData, but the value is the guide flag bool instead
        // of the level.
        mPropGuideDataToDic.Clear();
        for (int i = 0; i < mListPropBaseData.Count; i++)
        {
            mPropGuideDataToDic.Add(mListPropBaseData[i].nPropID.ToString(), mListPropBaseData[i].bIsTip);
        }

        return mPropGuideDataToDic;
    }

    



    /// <summary>
    /// 从数据库加载等级数据
    /// </summary>
    /// <param name="dicPropData"></param>
    public void LoadPropData(Dictionary<string, object> dicPropData)
    {
        for (int i = 0; i < mListPropBaseData.Count; i++)
        {
            string strPropId = mListPropBaseData[i].nPropID.ToString();

            // Entries whose id is absent from the saved data keep their current level and derived
            // values; saved ids with no entry are ignored.
            if (dicPropData.ContainsKey(strPropId))
            {
                // The level is written first so that UpdatePropData looks up the upgrade rows for
                // the loaded level.
                mListPropBaseData[i].nPropLeve = JSONTools.ReadInt(dicPropData[strPropId]);

                UpdatePropData(mListPropBaseData[i].nPropID);
            }
        }
    }



    /// <summary>
    /// 从数据库加载是否道具引导数据
    /// </summary>
    /// <param name="dicPropData"></param>
    public void LoadTipPropData(Dictionary<string, object> dicPropData)
    {
        for (int i = 0; i < mListPropBaseData.Count; i++)
        {
            string strPropId = mListPropBaseData[i].nPropID.ToString();

            if (dicPropData.ContainsKey(strPropId))
            {
                // The stored value is cast straight to bool, so a value of any other type throws
                // InvalidCastException.
                mListPropBaseData[i].bIsTip = (bool)dicPropData[strPropId];
            }
        }
    }


    /// <summary>
    /// The function value becomes the initial value plus the upgrade bonus of the current level,
    /// and the cost fields come from the next level's row. For example, an initial value of 10 at
    /// level 2 with a level-2 bonus of 5 gives 15, and the cost is read from the level-3 row. A
    /// prop with no upgrade config changes nothing, and at a level with no next row the cost fields
    /// keep their previous values.
    /// </summary>
    public void UpdatePropData(int propId)
    {
        PropBaseData data = GetPropBaseData(propId);//获取新手道具数据
        if (data == null)
        {
            Debug.Log("not find propID = " + propId);
        }

        //强化配表
        PropUpLeveConfig mPropUpLeveConfig = null;//新手道具强化配表
        if (LoadConfigMgr.Instance.mDicPropUpLeveData.TryGetValue(propId, out mPropUpLeveConfig))
        {
            //获取新手道具当前等级对应强化数据
            PropUpLeveData mPropUpLeveData = null;
            if (mPropUpLeveConfig.dicPropLeveData.TryGetValue(data.nPropLeve, out mPropUpLeveData))
            {
                data.nPropFunctionValue = data.nIntialFunctionValue + mPropUpLeveData.nUpProperty;
            }

            //获取下级强化数据
            mPropUpLeveData = null;
            if (mPropUpLeveConfig.dicPropLeveData.TryGetValue(data.nPropLeve + 1, out mPropUpLeveData))
            {
                data.nCostItemID = mPropUpLeveData.nCostItemID;
                data.nCostItemNum = mPropUpLeveData.nCostItemNum;
            }
        }
    }

}
