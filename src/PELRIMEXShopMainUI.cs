/*
 * Main shop window with tab toggles for energy, coin, diamond and super gift. The current tab
 * state chooses a list from PELRIMEXShopDataMgr, and item rows are created from a prefab on demand
 * and reused across tabs. The super gift tab hides all rows and shows a lazily created
 * SuperGiftMainUI instead. First-buy award data arrives asynchronously from FirstBuyManager and is
 * applied to the first three rows on the coin and diamond tabs.
 */
using UnityEngine;
using System.Collections.Generic;

public class PELRIMEXShopMainUI : UIBase 
{
    public UILabel mSummerActivityTips;
	public GameObject mCloseBtn;
	public UIToggle mChkShopPhy;
	public UIToggle mChkShopCoin;
	public UIToggle mChkShopDiamond;
	private const string g_ShopItemPath = "UI/PELRIMEXShoItem";
	/// <summary>
	/// Vertical spacing between rows in local units.
	/// </summary>
	private const float g_ShopItemOffsetY = -180f;	
	private ePELRIMEXShopDataState mCurrentState;	
	private List<PELRIMEXShopItem> mPELRIMEXShopItems = new List<PELRIMEXShopItem>();
    public UIScrollView mDragPanel;   
    public Transform mItemRoot;
    public UIToggle mSuperGiftCheckbox;
    private SuperGiftMainUI mSuperGiftMainUI;
	
	void Start () 
	{
		UIEventListener.Get(mCloseBtn).onClick += OnClickCloseBtn;
		UIEventListener.Get(mChkShopPhy.gameObject).onClick += OnClickChkShopPhy;
		UIEventListener.Get(mChkShopCoin.gameObject).onClick += OnClickChkShopCoin;
		UIEventListener.Get(mChkShopDiamond.gameObject).onClick += OnClickChkShopDiamond;
        UIEventListener.Get(mSuperGiftCheckbox.gameObject).onClick += OnClickSuperGiftBtn;
	}

	/// <summary>
	/// Runs UIBase's CloseWindow before hiding this window.
	/// </summary>
	void OnClickCloseBtn(GameObject go)
	{
		CloseWindow ();
		CloseShopMainUI();
	}
    /// <summary>
    /// Clicking the already active tab does nothing. Otherwise the toggles, state and content are
    /// updated in that order, and the award tips are hidden.
    /// </summary>
    void OnClickSuperGiftBtn(GameObject go)
    {
        if (mCurrentState == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_SuperGift)
        {
            return;
        }
        UpdataCheckBox(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_SuperGift);
        mCurrentState = ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_SuperGift;
        UpdataShopMainUI();
        mSummerActivityTips.gameObject.SetActive(false);
    }
    /// <summary>
    /// Sets exactly one toggle for the four tab states. Any other state, such as the one passed on
    /// close, clears all four.
    /// </summary>
    void UpdataCheckBox(ePELRIMEXShopDataState state)
    {
        mChkShopPhy.value = state == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Phy ? true : false;
        mChkShopCoin.value = state == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin ? true : false;
        mChkShopDiamond.value = state == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Diamond ? true : false;
        mSuperGiftCheckbox.value = state == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_SuperGift ? true : false;
    }

	void OnClickChkShopProp(GameObject go)
	{
		if (mCurrentState == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Prop )
		{
			return;
		}
		UpdataCheckBox(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Prop );	
		mCurrentState = ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Prop ;
		UpdataShopMainUI();
        mSummerActivityTips.gameObject.SetActive(false);
	}

	void OnClickChkShopPhy(GameObject go)
	{
		if (mCurrentState == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Phy )
		{
			return;
		}
		UpdataCheckBox(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Phy );	
		mCurrentState = ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Phy ;
		UpdataShopMainUI();
        UpdateFirstBuyItemUI();
	}

	/// <summary>
	/// UpdateFirstBuyItemUI runs after the rows are refreshed so each row already holds the new
	/// state it checks.
	/// </summary>
	void OnClickChkShopCoin(GameObject go)
	{
		if (mCurrentState == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin )
		{
			return;
		}
		UpdataCheckBox(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin );	
		mCurrentState = ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin ;
		UpdataShopMainUI();
        UpdateFirstBuyItemUI();
	}
	
	void OnClickChkShopDiamond(GameObject go)
	{
		if (mCurrentState == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Diamond )
		{
			return;
		}
		UpdataCheckBox(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Diamond );	
		mCurrentState = ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Diamond ;
		UpdataShopMainUI();
        UpdateFirstBuyItemUI();
	}

	/// <summary>
	/// Row position comes from the count before this row is added. The third row (count 2) sits at
	/// y = -360.
	/// </summary>
	PELRIMEXShopItem InstanceItem()
	{		
		GameObject obj = Instantiate(Resources.Load(g_ShopItemPath)) as GameObject;
		obj.transform.parent = mItemRoot;		
		obj.transform.localPosition = new Vector3(0, mPELRIMEXShopItems.Count * g_ShopItemOffsetY, 0);		
		obj.transform.localRotation = Quaternion.identity;		
		obj.transform.localScale = Vector3.one;
		PELRIMEXShopItem shopItem = obj.GetComponent<PELRIMEXShopItem>();
		// A prefab without the component logs and returns null; the instantiated object is not
		// added to the list.
		if (shopItem == null) {
			Debug.LogError("not find item path = " + g_ShopItemPath);
			return null;
		}
		mPELRIMEXShopItems.Add (shopItem);
		return shopItem;
	}

	/// <summary>
	/// The index i is shared by the loops. Rows 0..n-1 are filled from the list, reusing existing
	/// rows and creating missing ones, and the next loop hides any rows left over from a longer
	/// list.
	/// </summary>
	public void UpdataShopMainUI()
	{
        //重置滚动条位置
        mDragPanel.ResetPosition();
        int i = 0;
        if(mCurrentState==ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_SuperGift)
        {
            for (; i < mPELRIMEXShopItems.Count; i++)
            {
                mPELRIMEXShopItems[i].CloseItem();
            }
            if (mSuperGiftMainUI == null)
            {
                mSuperGiftMainUI = NGUITools.AddChild(gameObject, (GameObject)Resources.Load("UI/SuperGiftMainUI", typeof(GameObject))).GetComponent<SuperGiftMainUI>();
                mSuperGiftMainUI.transform.localPosition = new Vector3(0, 0, 0);
            }
            mSuperGiftMainUI.Open();
        }
        else
        {
            List<PELRIMEXShopBaseData> list = PELRIMEXShopDataMgr.Instance.GetShopBaseData(mCurrentState);

            int nCount = list.Count;
            PELRIMEXShopItem item = null;
            if (mSuperGiftMainUI != null)
            {
                mSuperGiftMainUI.Close();
            }
            bool isprop = mCurrentState == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Prop ? true : false;
            for (; i < list.Count; i++)
            {
                item = i >= mPELRIMEXShopItems.Count ? InstanceItem() : mPELRIMEXShopItems[i];
                item.OpenShopItem(list[i], isprop, mCurrentState);
            }
            for (; i < mPELRIMEXShopItems.Count; i++)
            {
                mPELRIMEXShopItems[i].CloseItem();
            }
        }
	}
    //*****************************************暑期活动***************************
    private List<FirstBuyAwardData> mFirstAwardDataList;
	
    public void SetAwardDataList(List<FirstBuyAwardData> dataList)
    {
        mFirstAwardDataList = dataList;
        UpdateFirstBuyItemUI();
    }
    /// <summary>
    /// Hides the tips, then on the coin or diamond tab gives the first three rows their bundles and
    /// shows the tips. On any other tab, or before data arrives, it clears the first three rows.
    /// GetRange throws if the list holds fewer than six entries.
    /// </summary>
    private void UpdateFirstBuyItemUI()
    {
        List<FirstBuyAwardData> itemList = null;
        int i = 0;
        mSummerActivityTips.gameObject.SetActive(false);
        if (null != mFirstAwardDataList)
        {
            if (mCurrentState == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin)
            {
                itemList = mFirstAwardDataList.GetRange(0, 3);
            }
            else if (mCurrentState == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Diamond)
            {
                itemList = mFirstAwardDataList.GetRange(3, 3);
            }
            if (null != itemList)
            {
                mSummerActivityTips.gameObject.SetActive(true);
                for (; i < itemList.Count; i++)
                {
                    mPELRIMEXShopItems[i].UpdateSummerActivityUI(itemList[i]);
                }
            }
            else
            {
                for (; i < 3 && i < mPELRIMEXShopItems.Count; i++)
                {
                    mPELRIMEXShopItems[i].UpdateSummerActivityUI(null);
                }
            }
        }
        else
        {
            for (; i < 3 && i < mPELRIMEXShopItems.Count; i++)
            {
                mPELRIMEXShopItems[i].UpdateSummerActivityUI(null);
            }
        }
    }
	/// <summary>
	/// Requests the server price config only once it is known not to be loaded. The window is then
	/// shown for the given tab, other windows are closed, and award data is requested.
	/// SetAwardDataList is the callback.
	/// </summary>
	public void OpenShopMainUI(ePELRIMEXShopDataState state)
	{
		if (!LoadServerConfig.bIsLoadServerItemPrice)
        {
            ISingleton<LoadServerConfig>.Instance.ReqServerItemPriceConfig();
        }
		
		mCurrentState = state;
		this.gameObject.SetActive (true);
		UpdataCheckBox(mCurrentState);
		UpdataShopMainUI ();
		PELRIMEXCharacterInfoMgr.Instance.CurrentCharacterStats = null;
		LotteryMgr.Instance.Close();
		WndCharacterSelectUIMgr.Instance.CloseWndCharacterSelectUI(false);
		WndCharacterSelectUIMgr.Instance.OpenBg(true);
		AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close, false, 1f, 1f, false);
        FirstBuyManager.s_Instance.ReqGiftState(SetAwardDataList);
	}
	
	public void CloseShopMainUI()
	{
		gameObject.SetActive (false);
        if (mSuperGiftMainUI != null)
        {
            mSuperGiftMainUI.Close();
        }
        // Clears all tab toggles.
        UpdataCheckBox(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Nor);
		AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close, false, 1f, 1f, false);
	}
}
