/*
 * Shop data and cost display for an in-game store. ComonCostItem shows one price: an amount plus
 * either the currency item's icon or a ready label. PELRIMEXShopBaseData wraps one configured
 * item, and its numeric fields are stored through DataLock under keys built from the item ID.
 * PELRIMEXShopDataMgr is a lazy singleton that groups items flagged for the shop by their shop
 * state. It can save and restore prop levels across a rebuild, and it maps a purchase amount to an
 * SDK product ID and a confirmation text.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComonCostItem : MonoBehaviour
{
	public UILabel mCostLabel;
	public UISprite mItemSprite;
	public UILabel mReadyLabel;
	/// <summary>
	/// Shows the cost widget. The label is written before the item lookup, so an unknown itemID
	/// still shows the amount but leaves the icon and ready label as they were.
	/// </summary>
	public void OpenCostItem(int itemID, float costNum)
	{
		gameObject.SetActive(true);
        // With GlobalConfig.IsMM and currency item 1003, an amount of 6 displays as "6.00".
        string strText = "" + costNum;
        if (GlobalConfig.IsMM && (itemID == 1003))
        {
            strText += ".00";
        }
		mCostLabel.text = strText;		
		ItemData item = null;
		if (!LoadConfigMgr.Instance.mDicItemData.TryGetValue (itemID, out item)) {
			Debug.LogError("not find item id = " + itemID);
			return;
		}
		// Items of the applying-soldier type show the ready label instead of an icon; mReadyLabel
		// is optional on both branches.
		if (item.nItemType == (int)eItemType.ItemType_ApplyingSoldier) {
			mItemSprite.gameObject.SetActive(false);
            if (mReadyLabel != null)
            {
                mReadyLabel.gameObject.SetActive(true);
            }
        }
        else
        {
            if (mReadyLabel != null)
            {
                mReadyLabel.gameObject.SetActive(false);
            }
            mItemSprite.gameObject.SetActive(true);
            UIDialogMgr.Instance.SetItemSpriteAtlasForItemIconID(mItemSprite, item.nItemIcon, false, false);
		}
	}
	
	public void CloseCostItem()
	{
		gameObject.SetActive(false);
	}
}

/// <summary>
/// Each int property below reads back 0 for any stored value at or above 999999999. The DataLock
/// keys end with nItemID, so that field has to be set before any keyed property is used.
/// </summary>
public class PELRIMEXShopBaseData{
	public int nItemID;
	public int nItemIcon
    {
        get
        {
            int value = DataLock.Instance.getSimpleData("PELRIMEXShopBaseData_nItemIcon" + nItemID);
            return value >= 999999999 ? 0 : value;
        }
        set { DataLock.Instance.setSimpleData("PELRIMEXShopBaseData_nItemIcon" + nItemID, value); }
    }
	public string strItemName;
	public string strItemExplane;
	public int nPropLeve
    {
        get
        {
            int value = DataLock.Instance.getSimpleData("PELRIMEXShopBaseData_nPropLeve" + nItemID);
            return value >= 999999999 ? 0 : value;
        }
        set { DataLock.Instance.setSimpleData("PELRIMEXShopBaseData_nPropLeve" +nItemID, value); }
    }
    public int nPropMaxLeve
    {
        get
        {
            int value = DataLock.Instance.getSimpleData("PELRIMEXShopBaseData_nPropMaxLeve" + nItemID);
            return value >= 999999999 ? 0 : value;
        }
        set { DataLock.Instance.setSimpleData("PELRIMEXShopBaseData_nPropMaxLeve" + nItemID, value); }
    }
	public int nItemAddProperty
    {
        get
        {
            int value = DataLock.Instance.getSimpleData("PELRIMEXShopBaseData_nItemAddProperty" + nItemID);
            return value >= 999999999 ? 0 : value;
        }
        set { DataLock.Instance.setSimpleData("PELRIMEXShopBaseData_nItemAddProperty" + nItemID, value); }
    }
	public int saleState;
	public int nCostItemID
    {
        get
        {
            int value = DataLock.Instance.getSimpleData("PELRIMEXShopBaseData_nCostItemID" + nItemID);
            return value >= 999999999 ? 0 : value;
        }
        set { DataLock.Instance.setSimpleData("PELRIMEXShopBaseData_nCostItemID" + nItemID, value); }
    }
	public float nCostItemNum
    {
        get { return DataLock.Instance.getSimpleFloatData("PELRIMEXShopBaseData_nCostItemNum" + nItemID); }
        set { DataLock.Instance.setSimpleFloatData("PELRIMEXShopBaseData_nCostItemNum" + nItemID, value); }
    }
	public string sSDKShopItemID;
	public PELRIMEXShopBaseData(ItemData data, bool isProp)
	{
		// Assigned first because every keyed setter below builds its key from nItemID.
		nItemID = data.nItemID;
		strItemExplane = data.strDes;
		nItemAddProperty = data.nPropFuctionValue;
		strItemName = data.strItemName;
		saleState = data.nSaleState;
		nItemIcon = data.nItemIcon;
		
		// Levels start at 1, and the maximum stays 0 unless the prop upgrade config below supplies
		// one.
		nPropLeve = 1;
		nPropMaxLeve = 0;
		nCostItemID = data.nPropCurrencyType;
		nCostItemNum = data.nPrice;
		sSDKShopItemID = data.sSDKShopItemID;
        if (isProp)
        {
			PropUpLeveConfig propUpLeveConfig;
			if (LoadConfigMgr.Instance.mDicPropUpLeveData.TryGetValue(nItemID, out propUpLeveConfig))
			{
				nPropMaxLeve = propUpLeveConfig.nMaxLeve;
			}
			else
			{
				Debug.LogError("not find propItemID = " + nItemID);
			}
        }
	}
}
/// <summary>
/// Lazy singleton. Its constructor runs Init, so LoadConfigMgr's item data must already be loaded
/// on first access to Instance.
/// </summary>
public class PELRIMEXShopDataMgr
{
	private static PELRIMEXShopDataMgr instance;
	private PELRIMEXShopDataMgr(){
		Init();
	}
	public static PELRIMEXShopDataMgr Instance{
		get{
			if(instance == null)
			{
				instance = new PELRIMEXShopDataMgr();
			}
			return instance;
		}
	}
	
	//道具数据序列化
	private Dictionary<string,object> mPropDataToDic = new Dictionary<string, object>();
	/// <summary>
	/// Snapshots the level of each prop-tab item keyed by item ID string. The same dictionary is
	/// cleared and returned on every call, so an earlier result changes when this runs again.
	/// Dictionary.Add throws if two prop items share an ID.
	/// </summary>
	public Dictionary<string,object> SavePropData()
	{
		mPropDataToDic.Clear();
		List<PELRIMEXShopBaseData> datalist;
		if(mDicShopItemData.TryGetValue(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Prop, out datalist)){
			for (int i = 0; i < datalist.Count; i++) {
				mPropDataToDic.Add(datalist[i].nItemID.ToString(), datalist[i].nPropLeve);
			}
		}
		return mPropDataToDic;
	}
	
	/// <summary>
	/// Restores levels from a snapshot. Items with no entry keep the level they were built with (1
	/// from the constructor).
	/// </summary>
	public void LoadPropData(Dictionary<string,object> dicPropData)
	{
		List<PELRIMEXShopBaseData> datalist;
		if(mDicShopItemData.TryGetValue(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Prop, out datalist))
		{
			for (int i = 0; i < datalist.Count; i++)
			{
				string key = datalist[i].nItemID.ToString();
				if(dicPropData.ContainsKey(key)){
					datalist[i].nPropLeve = JSONTools.ReadInt(dicPropData[key]);
				}
			}
		}
	}
	private Dictionary<ePELRIMEXShopDataState, List<PELRIMEXShopBaseData>> mDicShopItemData = new Dictionary<ePELRIMEXShopDataState, List<PELRIMEXShopBaseData>>();
	/// <summary>
	/// Creates the list for a shop state on first use. Only items in the prop state get a max level
	/// from the upgrade config.
	/// </summary>
	private void AddShopData(ItemData data)
	{
		ePELRIMEXShopDataState eState = (ePELRIMEXShopDataState)data.nShopState;
		if (!mDicShopItemData.ContainsKey (eState)) {
			List<PELRIMEXShopBaseData> list = new List<PELRIMEXShopBaseData>();
			mDicShopItemData.Add(eState, list);
		}
		bool isProp = eState == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Prop ? true : false;
		PELRIMEXShopBaseData shopData = new PELRIMEXShopBaseData(data, isProp);
		mDicShopItemData[eState].Add(shopData);
	}
	private void Init()
	{
		Dictionary<int, ItemData> mDicItemData = LoadConfigMgr.Instance.mDicItemData;
		foreach (ItemData item in mDicItemData.Values)
        {
		    if (item.bIsShowPropUI != 0)
            {
				AddShopData(item);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds all shop lists from config while keeping prop levels: it saves them, clears, reruns
	/// Init, then reapplies them. The order matters, because after Clear there would be nothing
	/// left to save.
	/// </summary>
	public void UpdateShopItemData()
	{
		if(mDicShopItemData != null)
		{
			Dictionary<string,object> propData = SavePropData();
			mDicShopItemData.Clear();
			Init();
			LoadPropData(propData);
		}
	}

	/// <summary>
	/// An unknown state logs and returns a fresh empty list rather than null, so callers can
	/// iterate safely.
	/// </summary>
	public List<PELRIMEXShopBaseData> GetShopBaseData(ePELRIMEXShopDataState state)
	{
		if (!mDicShopItemData.ContainsKey(state)) {
			Debug.LogError("not find state = " + state);
			return new List<PELRIMEXShopBaseData>();
		}
		return mDicShopItemData[state];
	}

	/// <summary>
	/// Picks a product by amount tier. For diamonds, 50 falls in the first tier, 100 in the second
	/// and 200 in the third. A count of 0 or less fails both range checks and also takes the last
	/// tier. Item types other than diamond, coin and energy return an empty string.
	/// </summary>
	public string GetShopItemIDByCount(eItemType itemType, int count)
    {
		string shopItemId = string.Empty;
		if (itemType == eItemType.ItemType_Diamond)
		{
            if (count > 0 && count <= 70)
			{
				shopItemId = "com.dalnorex.runningman.zs60";
			}
            else if (count > 70 && count <= 170)
			{
				shopItemId = "com.dalnorex.runningman.zs120";
			}
			else
			{
				shopItemId = "com.dalnorex.runningman.zs240";
			}
		}
		else if (itemType == eItemType.ItemType_Coin)
		{
			if (count > 0 && count <= 7000)
			{
				shopItemId = "com.dalnorex.runningman.gold6000";
			}
			else if (count > 7000 && count <= 17000)
			{
				shopItemId = "com.dalnorex.runningman.gold12000";
			}
			else
			{
                shopItemId = "com.dalnorex.runningman.gold24000";
			}
		}
		else if (itemType == eItemType.ItemType_Energy)
		{
            if (count > 0 && count <= 4)
			{
				shopItemId = "com.dalnorex.runningman.energy3";
			}
			else if (count > 4 && count <= 10)
			{
				shopItemId = "com.dalnorex.runningman.energy6";
			}
			else
			{
				shopItemId = "com.dalnorex.runningman.energy12";
			}
		}
		return shopItemId;
	}

	public string GetShopTipsByCount(eItemType itemType, int count)
	{
		string shopItemId = GetShopItemIDByCount(itemType, count);
		return GetShopTipsByCount(shopItemId);
	}

	/// <summary>
	/// Builds a purchase confirmation from the configured price and item name. It returns an empty
	/// string when the product ID is not in the SDK-key table, including the empty ID from
	/// unhandled types.
	/// </summary>
	public string GetShopTipsByCount(string shopItemId)
    {
		string sTips = string.Empty;
		ItemData data;
		if (LoadConfigMgr.Instance.mDicItemDataSDKKey.TryGetValue(shopItemId, out data))
		{
			return "是否花费" + data.nPrice + "元购买" + data.strItemName;
		}
		return string.Empty;
	}
}
