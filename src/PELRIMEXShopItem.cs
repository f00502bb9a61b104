/*
 * One row in the shop list. OpenShopItem binds a PELRIMEXShopBaseData and draws either the prop
 * layout (level, upgrade cost) or the buy layout (price, buy button), plus a sale badge. Before
 * each draw, and again before granting a purchase, IsFirstBuy rewrites the data's description and
 * bonus amount from config according to the player's first-buy status. Buying subscribes to the
 * SDK's static purchase events. Both result handlers then unsubscribe both events, so each
 * purchase attempt gets one callback pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class PELRIMEXShopItem : MonoBehaviour 
{
	public UISprite mSaleState;
	public UISprite mItemSprite;	
	public GameObject mLeveBtn;	
	public GameObject mBuyBtn;	
	public UILabel mNameLabel;	
	public UILabel mExplaneLabel;	
	public ComonCostItem mCostPropItem;	
	public ComonCostItem mCostOtherItem;
	
	private ePELRIMEXShopDataState mCurrentState;	
	private PELRIMEXShopBaseData mShopBaseData;

	void Start () 
	{		
		UIEventListener.Get(mBuyBtn).onClick += OnClickBuyBtn;
        UIEventListener.Get(mChechAwardBtn).onClick += OnClickCheckAwardBtn;
	}

    [SerializeField]
    private GameObject mChechAwardBtn;
    /// <summary>
    /// First-buy award bundle for this row; set by UpdateSummerActivityUI and also read when a
    /// purchase succeeds.
    /// </summary>
    private FirstBuyAwardData mFbData;

    /// <summary>
    /// Converts the bundle's award items into PrizeShowData and opens the reward dialog to preview
    /// them. It does nothing when no bundle is set.
    /// </summary>
    void OnClickCheckAwardBtn(GameObject go)
    {
        if (null != mFbData)
        {
            List<PrizeShowData> dataList = new List<PrizeShowData>();
            int length = mFbData.items.Count;
            FirstBuyAwardItem awardItem = null;
            for (int i = 0; i < length; i++)
            {
                awardItem = mFbData.items[i];
                PrizeShowData data = new PrizeShowData();
                data.eGoodsType = (PrizeGoodsType)awardItem.goodstype;
                data.nGoodsId = awardItem.goodsid;
                data.nGoodsNum = awardItem.goodsnum;
                dataList.Add(data);
            }
            PELRIMEXRewardDialogMgr.Instance.OpenRewardDialogUI(dataList, "", null, false, true);
        }
    }

	void OnClickBuyBtn(GameObject go)
	{
		if (mShopBaseData == null) {
			return;
		}
        // When the accounting check passes, the purchase starts at once. Otherwise a confirmation
        // dialog is shown first.
        if (ISingleton<PushGiftManager>.Instance.showMaxAccountingByAction(Accounting_Prop_Action.Shop, Accounting_Prop_Type.Gold))
        {
            SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetBuySuccess;
            SkyNetSDKController.PurchaseFailedEvent += OnSkyNetBuyFailed;
            
            Debug.LogError("购买：" + mShopBaseData.sSDKShopItemID);
            SkyNet.PurchaseProduct(mShopBaseData.sSDKShopItemID);
        }
        else
        {
            // The handler resets the shared delegate to null when it runs, so it fires only once
            // and is not left attached for the next dialog user.
            CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate += isOk =>
            {
                CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate = null;

                if (isOk)
                {
                    SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetBuySuccess;
                    SkyNetSDKController.PurchaseFailedEvent += OnSkyNetBuyFailed;
                    SkyNet.PurchaseProduct(mShopBaseData.sSDKShopItemID);
                }
            };
            CommonDialogMgr.Instance.OpenCommonDialogUI(PELRIMEXShopDataMgr.Instance.GetShopTipsByCount(mShopBaseData.sSDKShopItemID) + "？");
        }
    }

	/// <summary>
	/// mCurrentState is set before drawing because UpdateSummerActivityUI later checks it to decide
	/// whether to show the award button.
	/// </summary>
	public void OpenShopItem(PELRIMEXShopBaseData data, bool isprop, ePELRIMEXShopDataState state)
	{
		gameObject.SetActive (true);
		mCurrentState = state;
		this.mShopBaseData = data;
		if (isprop) {
			UpdataPropUI ();
		} else {
			UpdataOtherUI();
		}
		
		updateSaleState(data.saleState);
	}
	
	/// <summary>
	/// States 1 to 3 choose a badge sprite. 0 and any other value hide the badge.
	/// </summary>
	private void updateSaleState(int state)
	{
		switch (state) {
		case 0:
			mSaleState.gameObject.SetActive (false);
			break;
		case 1:
			mSaleState.gameObject.SetActive (true);
			mSaleState.spriteName = "HotSale";
			break;
		case 2:
			mSaleState.gameObject.SetActive (true);
			mSaleState.spriteName = "Favorable";
			break;
		case 3:
			mSaleState.gameObject.SetActive (true);
			mSaleState.spriteName = "Discount";
			break;
		default:
			mSaleState.gameObject.SetActive (false);
			break;
		}
	}
	
	public void CloseItem()
	{
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Prop layout. IsFirstBuy runs first so the description used below is current. If the level is
	/// past the max, the method returns early and the row keeps its previous contents.
	/// </summary>
	void UpdataPropUI()
	{
		if (mShopBaseData == null) {
			return;
		}
		IsFirstBuy ();
        if (mShopBaseData.nPropLeve > mShopBaseData.nPropMaxLeve)
        {
            return;
        }
		int nCurrentLeve = mShopBaseData.nPropLeve;		
		PropUpLeveConfig propUpLeveConfig;
		if (LoadConfigMgr.Instance.mDicPropUpLeveData.TryGetValue(mShopBaseData.nItemID, out propUpLeveConfig))
		{
			PropUpLeveData propLeveData;
            // Looks up the cost for the next level. At level 3 it reads entry 4, and a missing
            // entry hides the cost and the level button.
            if (propUpLeveConfig.dicPropLeveData.TryGetValue(nCurrentLeve + 1, out propLeveData))
            {
                mCostPropItem.OpenCostItem(propLeveData.nCostItemID, propLeveData.nCostItemNum);
                mLeveBtn.SetActive(true);
            }
            else
            {
                mCostPropItem.CloseCostItem();
                mLeveBtn.SetActive(false);
            }
		}
		mCostOtherItem.CloseCostItem();
		mBuyBtn.SetActive(false);
		
		// The [ffff00] tag is NGUI color markup that tints the level suffix, for example
		// "(Lv.2/5)".
		mNameLabel.text = "" + mShopBaseData.strItemName + "[ffff00](Lv." + mShopBaseData.nPropLeve + "/" + mShopBaseData.nPropMaxLeve + ")";

        // Each "#" in the description is replaced by the current level, so "+#%" at level 2
        // becomes "+2%".
        string sDesc = mShopBaseData.strItemExplane.Replace("#", mShopBaseData.nPropLeve.ToString());
        Debug.LogError("" + mShopBaseData.strItemExplane);
		mExplaneLabel.text = "" + sDesc;
		UIDialogMgr.Instance.SetItemSpriteAtlasForItemIconID(mItemSprite, mShopBaseData.nItemIcon, false, false);
	}
	
	/// <summary>
	/// Non-prop layout: hides the prop cost and level button, and shows the item price and buy
	/// button.
	/// </summary>
	void UpdataOtherUI()
	{
		if (mShopBaseData == null) {
			return;
		}
		
		IsFirstBuy ();
		mCostPropItem.CloseCostItem ();
		mCostOtherItem.OpenCostItem(mShopBaseData.nCostItemID, mShopBaseData.nCostItemNum);		
		mLeveBtn.SetActive (false);
		mBuyBtn.SetActive (true);
		
		mNameLabel.text = "" + mShopBaseData.strItemName;
		mExplaneLabel.text = "" + mShopBaseData.strItemExplane;
		UIDialogMgr.Instance.SetItemSpriteAtlasForItemIconID(mItemSprite, mShopBaseData.nItemIcon, true, false);
	}
	
	/// <summary>
	/// Always hides the award button first. It shows only on the coin or diamond tab for a bundle
	/// not yet bought.
	/// </summary>
	public void UpdateSummerActivityUI(FirstBuyAwardData data)
	{
        mChechAwardBtn.SetActive(false);
        mFbData = data;
        if (null != data)
        {
            if (mCurrentState == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin ||
                mCurrentState == ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Diamond)
            {
                if (false == data.isBought)
                {
                    mChechAwardBtn.SetActive(true);
                }
            }
        }
	}
	
	/// <summary>
	/// Without a player, bFirst stays true and the first-buy text and value are used. If the item
	/// is missing from config, the data is left unchanged.
	/// </summary>
	void IsFirstBuy()
	{
		PlayerStats Player = GameProfile.SharedInstance.Player;
		bool bFirst = true;
		if (Player != null)
		{
			bFirst = Player.bIsFirstBuyItem(mShopBaseData.nItemID);
		}
		ItemData data = null;
		LoadConfigMgr.Instance.mDicItemData.TryGetValue(mShopBaseData.nItemID, out data);
		if (data != null)
		{
			if (bFirst)
			{
				mShopBaseData.strItemExplane = data.strFirstBuyDes;
				mShopBaseData.nItemAddProperty = data.nFirstBuyFucntionValue;
			}
			else
			{
				mShopBaseData.strItemExplane = data.strDes;
				mShopBaseData.nItemAddProperty = data.nPropFuctionValue;
			}
		}
	}
	
	/// <summary>
	/// Unsubscribes both events first so later purchases by other rows do not reach this handler.
	/// </summary>
	void OnSkyNetBuySuccess(string productsId)
	{
		SkyNet.SkyNetDebugLog("OnSkyNetPurchaseSuccess() Called!");

		SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetBuySuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetBuyFailed;

		PlayerStats Player = GameProfile.SharedInstance.Player;
		if (Player != null)
		{
			string sProductsId = string.Empty;
			ItemData data;
			if (LoadConfigMgr.Instance.mDicItemData.TryGetValue(mShopBaseData.nItemID, out data))
			{
				// The product tag passed to AddItem is the numeric item type as a string for coin
				// or diamond, and empty for anything else.
				eItemType eType = (eItemType)data.nItemType;
				if (eType == eItemType.ItemType_Coin)
				{
                    sProductsId = ((int)eItemType.ItemType_Coin).ToString();
				}
				else if (eType == eItemType.ItemType_Diamond)
				{
                    sProductsId = ((int)eItemType.ItemType_Diamond).ToString();
				}
			}
			
			// Refreshes nItemAddProperty for the current first-buy status right before it is used
			// as the granted amount.
			IsFirstBuy();
			
			Player.AddItem(mShopBaseData.nItemID, mShopBaseData.nItemAddProperty, sProductsId);
			Player.AddItem2BuyList(mShopBaseData.nItemID);

			// 处理首冲礼包
			if (mFbData != null && !mFbData.isBought)
			{
				FirstBuyManager.s_Instance.OnSuccess(mFbData.prizeId);
			}

			PELRIMEXShopMgr.Instance.UpdateShopMainUI ();
		}
		// Saving and the money refresh run even when there is no player.
		GameProfile.SharedInstance.Serialize();
		WndCharacterSelectUIMgr.Instance.UpdataCharMoney();
	}
	
	void OnSkyNetBuyFailed(string productsId)
	{
		SkyNet.SkyNetDebugLog("OnSkyNetPurchaseFailed() Called!");
		TRAnalytics.logEvent("IAPPurchaseFailed", false, false);


		SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetBuySuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetBuyFailed;
	}
}
