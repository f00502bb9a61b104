/*
 * Handles the boss-fight loss screen and the purchase of an extra attempt. Play again asks the
 * server to enter the fight. EnterBossFighting then either starts boss mode through the cull panel
 * or, when no attempts remain, goes to TipBossPlayTimeCost. OnClickBuyPlayTime spends coins or
 * special currency locally and asks the server for an attempt, passing PlayBoss as the callback.
 * When funds are short it offers the shop or an SDK purchase, and a successful purchase retries
 * the same step. The other buttons open upgrade, props or shop windows and set OpenBossLoseUI as
 * their back callback, so closing them returns here.
 */
using UnityEngine;
using System.Collections;

public class BossLoseUI : MonoBehaviour
{
	public GameObject mCloseBtn;
	public GameObject mPlayAgainBtn;
	public GameObject mUpCharacterBtn;
	public GameObject mUpLeveSkillBtn;
	public GameObject mStarRunUpBtn;
	public UILabel mResidueLabel;
	public FingerTip mFingerTip;
	
	/// <summary>
	/// Each button handler is attached once, when the component starts.
	/// </summary>
	void Start()
	{
		UIEventListener.Get(mCloseBtn).onClick += OnCloseBtn;
		UIEventListener.Get(mPlayAgainBtn).onClick += OnPlayAgainBtn;
		UIEventListener.Get(mUpCharacterBtn).onClick += OnUpCharacterBtn;
		UIEventListener.Get(mUpLeveSkillBtn).onClick += OnUpLeveSkillBtn;
		UIEventListener.Get(mStarRunUpBtn).onClick += OnStarRunUpBtn;
	}
	
	void OnCloseBtn( GameObject go )
	{
		// Returns to the boss pre-war props screen and sets up back navigation: the shop goes back
		// to those props, and the props screen goes back to character selection.
		CloseBossLoseUI();
		WndCharacterSelectUIMgr.Instance.OpenBg(true);
		PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXBoosPrewarPropsManiUI();
		PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = 
			new UIBase.preWindowOpenCallBack(PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXBoosPrewarPropsManiUI);

		PELRIMEXPrewarPropsMgr.Instance.mPELRIMEXPrewarPropsMainUI.PreWindowCallBack = 
			new UIBase.preWindowOpenCallBack(WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI);
	}
	
	private void PlayBoss()
	{
		CommonDialogMgr.Instance.WaitUI(true);
		// EnterBossFighting runs when the server answers and chooses between starting the fight
		// and offering to buy an attempt.
		ISingleton<BossNetWork>.Instance.RequestToEnterBoss(EnterBossFighting);
	}
	
	void OnPlayAgainBtn( GameObject go )
	{
		PlayBoss();
	}
	
	private void TipBossPlayTimeCost()
	{
		string costType = string.Empty;
		// Cost type 2 is paid from special currency and cost type 3 from coins. Any other value
		// leaves the label empty.
		if ( BossConfigData.Instance.mCostType == 2 )
		{
			costType = "钻石";
		}
		else if ( BossConfigData.Instance.mCostType == 3 )
		{
			costType = "金币";
		}
		// When showMaxAccountingByAction returns true the confirmation is skipped and the
		// purchase goes ahead directly.
		if (ISingleton<PushGiftManager>.Instance.showMaxAccountingByAction ( Accounting_Prop_Action.BossBuyTime,Accounting_Prop_Type.All )) {
			OnClickBuyPlayTime(true);//直接刷新
		} else {
			// OnClickBuyPlayTime is subscribed here and removes itself, so each answer to this
			// dialog runs it once.
			CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate += OnClickBuyPlayTime;
			CommonDialogMgr.Instance.OpenCommonDialogUI("挑战次数不足,购买一次需消耗" + BossConfigData.Instance.mCostCount + costType + "\n是否继续？");
		}
		
	}
	
	private IEnumerator WaitOneFrameOpenDilog( eItemType type,int differNum ,string costType)
	{
		// When clicked, the handler sets the dialog delegate to null, so no current subscriber
		// stays attached for later dialogs.
		CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate += 
			delegate(bool isOK)
		{
			CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate = null;
			if ( isOK )
			{
				// If IsToShop opened the shop, the purchase stops here. Otherwise the shortfall
				// goes to an SDK purchase.
				if ( !IsToShop() )
				{
					SureToBuyBossTime(type,differNum);
				}
				else
				{
					return;
				}
			}
		};
		CommonDialogMgr.Instance.OpenCommonDialogUI("还需" + differNum + costType +
		                                            "才能购买一次挑战次数," + 
		                                            PELRIMEXShopDataMgr.Instance.GetShopTipsByCount(type,differNum) + "？");
		yield return 0;//等一帧防止在下一帧强制刷新leval
	}
	
	/// <summary>
	/// Acts only when GlobalConfig.IsDirectlyShowShop is set. If the player holds less than the
	/// cost in the configured currency, it opens the shop on the matching tab, makes the shop's
	/// back action reopen this screen, hides this screen and returns true.
	/// </summary>
	private bool IsToShop()
	{
		bool isToShop = false;
		if ( GlobalConfig.IsDirectlyShowShop )
		{
			ePELRIMEXShopDataState state = ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin;
			if ( BossConfigData.Instance.mCostType == 3 )
			{
				state = ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin;
				isToShop = GameProfile.SharedInstance.Player.coinCount < BossConfigData.Instance.mCostCount;
			}
			else if ( BossConfigData.Instance.mCostType == 2 )
			{
				state = ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Diamond;
				isToShop = GameProfile.SharedInstance.Player.specialCurrencyCount < BossConfigData.Instance.mCostCount;
			}
			if ( isToShop )
			{
				PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = OpenBossLoseUI;
				PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(state);
				CloseBossLoseUI();
			}
		}
		return isToShop;
	}
	
	private void OnClickBuyPlayTime(bool isOk)
	{
		// Unsubscribes first so the dialog will not call this again. That matters because the
		// method is also called directly and from the purchase success handler.
		CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate -= OnClickBuyPlayTime;
		if ( isOk )
		{
			PlayerStats playerStats = GameProfile.SharedInstance.Player;
			if (playerStats == null)
			{
				return;
			}
			string costType = string.Empty;
			
			bool isEmough = false;
			eItemType type = eItemType.ItemType_Nor;
			
			int differNum = 0;
			// The cost is deducted locally before the server call. When funds are short, differNum
			// holds the gap: a cost of 50 with 30 held gives 20.
			if ( BossConfigData.Instance.mCostType == 2)//钻石还是绑定钻石购买
			{
				if(playerStats.specialCurrencyCount >= BossConfigData.Instance.mCostCount)
				{
					isEmough = true;
					playerStats.specialCurrencyCount -= BossConfigData.Instance.mCostCount;
				}
				else
				{
					differNum = BossConfigData.Instance.mCostCount - playerStats.specialCurrencyCount;
				}
				costType = "钻石";
				type = eItemType.ItemType_Diamond;
			}
			else if ( BossConfigData.Instance.mCostType == 3 )//金币购买
			{
				if(playerStats.coinCount >= BossConfigData.Instance.mCostCount)
				{
					isEmough = true;
					playerStats.coinCount -= BossConfigData.Instance.mCostCount;
				}
				else
				{
					differNum = BossConfigData.Instance.mCostCount - playerStats.coinCount;
				}
				costType = "金币";
				type = eItemType.ItemType_Coin;
			}
			
			if ( isEmough )
			{
				// PlayBoss is passed as the callback, so a bought attempt goes straight back into
				// the enter request. The profile is saved to keep the local deduction.
				ISingleton<BossNetWork>.Instance.AskBossBuyPlayTime(PlayBoss);
				GameProfile.SharedInstance.Serialize();
			}
			else
			{
				// Cost type 1 matches neither deduction branch, so it always ends here with an
				// empty currency name.
				if ( BossConfigData.Instance.mCostType == 1 )
				{
					CommonDialogMgr.Instance.OkUI(string.Empty + costType + "不足！",0);
				}
				else
				{
					// This is the same check as in TipBossPlayTimeCost. When it returns false, the
					// shortfall prompt is shown through the coroutine; otherwise the SDK purchase
					// starts at once.
					if (!ISingleton<PushGiftManager>.Instance.showMaxAccountingByAction ( Accounting_Prop_Action.BossBuyTime,Accounting_Prop_Type.All )) {
						StartCoroutine(WaitOneFrameOpenDilog(type,differNum,costType));
						return;
					} else {
						SureToBuyBossTime(type,differNum);
					}
				}
			}
			
		}
	}
	
	/// <summary>
	/// Both SDK events are subscribed before buying. PELRIMEXShopDataMgr chooses the product from
	/// the currency type and the shortfall.
	/// </summary>
	private void SureToBuyBossTime(eItemType type,int differNum)
	{
		SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetBuyPlayBossTimeSuccess;
        SkyNetSDKController.PurchaseFailedEvent += OnSkyNetBuyPlayBossTimeFailed;
		string productsid = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(type,differNum);//返回的需要处理的成功的商品的ID
		SkyNet.PurchaseProduct(productsid);
	}
	
	private void OnSkyNetBuyPlayBossTimeSuccess( string productsId)
	{
		SkyNet.SkyNetDebugLog("OnSkyNetPurchaseSuccess() Called!");
		// Both handlers are removed on either outcome, so a later purchase elsewhere does not come
		// back into this flow.
		SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetBuyPlayBossTimeSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetBuyPlayBossTimeFailed;
		PlayerStats playerStatus = GameProfile.SharedInstance.Player;
		playerStatus.AddSDKSuccessItem(productsId);
		// After the bought item is credited, the funds check runs again; if the credit covers the
		// cost, the attempt is bought.
		OnClickBuyPlayTime(true);
	}
	
	private void OnSkyNetBuyPlayBossTimeFailed(string productsId )
	{
		SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetBuyPlayBossTimeSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetBuyPlayBossTimeFailed;
	}
	
	private void EnterBossFighting()
	{
		// Zero or fewer remaining attempts means one must be bought before playing.
		if ( BossConfigData.Instance.mResidueNum <= 0 )
		{
			TipBossPlayTimeCost();
		}
		else
		{
			GameController.SharedInstance.mPlayGameMode = ePlayGameMode.ePlayGameMode_Boss;
			BossManager.Instance.Reset();
			AudioManager.SharedInstance.PlayBackgroundMusic(AudioManager.Sound_List.Bg_InGame,0.3f,1);
            // The cull panel receives both callbacks: WaitCullPanelSuccess hides this screen, and
            // CullPanelSuccess starts the run in the boss mode set above.
            PELRIMEXCullPanelMgr.Instance.OpenPELRIMEXCullPanelUI(CullPanelSuccess, WaitCullPanelSuccess);
		}
	}

    private void WaitCullPanelSuccess()
    {
        CloseBossLoseUI();
    }

    private void CullPanelSuccess()
    {
        GameController.SharedInstance.OneOnePressStartGame(GameController.SharedInstance.mPlayGameMode);
    }
	
	void OnUpCharacterBtn( GameObject go )//升级改装
	{
		PELRIMEXCharacterInfoMgr.Instance.mPELRIMEXCharacterInfoMainUI.PreWindowCallBack = OpenBossLoseUI;
		PELRIMEXCharacterInfoMgr.Instance.OpenPELRIMEXUpgradePanelMainUI();
		PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = 
			PELRIMEXCharacterInfoMgr.Instance.OpenPELRIMEXUpgradePanelMainUI;
		WndCharacterSelectUIMgr.Instance.OpenBg(true);
		CloseBossLoseUI();
	}
	
	void OnUpLeveSkillBtn( GameObject go )//升级技能
	{
		PELRIMEXPrewarPropsMgr.Instance.mPELRIMEXPrewarPropsMainUI.PreWindowCallBack = OpenBossLoseUI;
		PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXPropsMainUI();
		PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = 
			PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXPropsMainUI;
		WndCharacterSelectUIMgr.Instance.OpenBg(true);
		CloseBossLoseUI();
	}
	
	void OnStarRunUpBtn( GameObject go )
	{
		PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = OpenBossLoseUI;
						
		PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_SuperGift);
		WndCharacterSelectUIMgr.Instance.OpenBg(true);
		CloseBossLoseUI();
	}
	
	/// <summary>
	/// Called from the result manager and as the back callback of the shop, upgrade and props
	/// windows, so it refreshes the attempt count every time it opens.
	/// </summary>
	public void OpenBossLoseUI()
	{
		gameObject.SetActive(true);
		mFingerTip.Open();
		UpdateResidueTimes();
		WndCharacterSelectUIMgr.Instance.CloseBg();
	}
	
	private void UpdateResidueTimes()
	{
		mResidueLabel.text = string.Empty + BossConfigData.Instance.mResidueNum;
	}
	
	public void CloseBossLoseUI()
	{
		gameObject.SetActive(false);
	}
}
