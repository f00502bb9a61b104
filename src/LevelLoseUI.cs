/*
 * Shows the level-failed panel and routes the player onward from it. OpenLevelLoseUI displays the
 * bonused score from LevelResultMainUI.GetTotalScore, records run statistics through GamePlayer,
 * saves the profile and may fire a push-gift action. The upgrade, props and shop buttons hide this
 * panel and register myOpenLoseUI as the target window's PreWindowCallBack, so leaving that window
 * brings this panel back. The one-key pass path either spends the cost at once or starts a store
 * purchase, subscribing to two SkyNetSDKController events that either handler removes when it
 * runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelLoseUI : MonoBehaviour
{
    /// <summary>
    /// Button objects assigned in the Inspector; Start attaches their click handlers.
    /// </summary>
    public GameObject BackBtn;
    public GameObject PlayAgainBtn;


    public GameObject CharLevelUpBtn;
    public GameObject UpdateSkillBtn;
    public GameObject StarHelpRunBtn;
    public UILabel EncourageLab;
    public UILabel scoreLabel;
    /// <summary>
    /// Finger hint opened each time the panel is shown, including when myOpenLoseUI reopens it.
    /// </summary>
    public FingerTip mFingerTip;
    /// <summary>
    /// Handlers are added with +=, and Unity runs Start once per component, so each click handler
    /// is attached a single time.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(BackBtn).onClick += OnClickBackBtn;
        UIEventListener.Get(CharLevelUpBtn).onClick += OnClickCharLevelUpBtn;
        UIEventListener.Get(UpdateSkillBtn).onClick += OnClickUpdateSkillBtn;
        UIEventListener.Get(StarHelpRunBtn).onClick += OnClickStarHelpRunBtn;
        UIEventListener.Get(PlayAgainBtn).onClick += OnClickPlayAgainBtn;
    }

    public void OpenLevelLoseUI(int nLevelId)
    {
        gameObject.SetActive(true);
        mFingerTip.Open();
        bool isLasLevel = GameLevelMgr.SharedInstance.IsLastLevel(nLevelId);

        // Base score scaled by the score bonus, e.g. base 2000 with bonus 1500 (hundredths of a
        // percent, so 15%) gives 2300.
        int score = LevelResultMainUI.GetTotalScore();
        scoreLabel.text = score.ToString();
        ISingleton<EndlessRankNetwork>.Instance.UpdateDropRankData();

        // Statistics are updated before Serialize so the saved profile includes this run.
        GamePlayer.SharedInstance.AddNameBrandNum();
        GamePlayer.SharedInstance.UpdataGameActiveData();
        GamePlayer.SharedInstance.UpdataDayTaskData();
        GamePlayer.SharedInstance.UpdataGameType();
        GameProfile.SharedInstance.Serialize();

        FubenConfigData levelConfigData = null;
        // The lookup uses GameLevelMgr.LevelToPlay, not nLevelId; a missing entry leaves
        // levelConfigData null and skips the push-gift step.
        LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue (GameLevelMgr.SharedInstance.LevelToPlay, out levelConfigData);
        if (levelConfigData != null) 
        {
            // strFbName is parsed as an integer, so a non-numeric name makes int.Parse throw; the
            // lose push action fires only above 5, e.g. "6" fires and "5" does not.
            if (int.Parse (levelConfigData.strFbName) > 5) {
                ISingleton<PushGiftManager>.Instance.ExcutePushActionByActionId (Push_Action.Push_Action_GameLevel_Lose, null);
            }
        }
    }

    /// <summary>
    /// Besides returning to the map, this points the shop's PreWindowCallBack at the map
    /// background, replacing any return target set by the buttons below.
    /// </summary>
    void OnClickBackBtn(GameObject go)
    {
        gameObject.SetActive(false);
        GameLevelMgr.SharedInstance.UpdateLevelState();
        WorldMapUIMgr.Instance.OpenBackGroundUI();
        PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = WorldMapUIMgr.Instance.OpenBackGroundUI;
    }

    void OnClickPlayAgainBtn(GameObject go)
    {
        // Replays through the level chooser's normal-pass handler with a null sender; this panel
        // is not hidden here.
        WorldMapUIMgr.Instance.mChooseLevelUI.OnClickNormalPassBtn(null);
    }

    /// <summary>
    /// Compares the one-key cost in OneKeyCompConsumeNumbers[0] with specialCurrencyCount. When
    /// short, it buys the shop item sized to the shortfall and waits for the SDK events; otherwise
    /// it calls OneKeyPassSuccess directly.
    /// </summary>
    void OnClickOneKeyPassBtn(GameObject go)
    {
        FubenConfigData levelConfigData = null;
        int nLevelId = GameLevelMgr.SharedInstance.LevelToPlay;

        LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(nLevelId, out levelConfigData);
        if (levelConfigData == null)
        {
            Debug.LogError("NOT find Level Info Level : " + nLevelId);
            return;
        }

        LevelStats levelStats  = GameProfile.SharedInstance.Player.mLevelDataMgr.GetLevelStatsByLevelId(nLevelId);

        if (GameProfile.SharedInstance.Player.specialCurrencyCount < levelConfigData.OneKeyCompConsumeNumbers[0])
        {
			Debug.LogError("+++++++++++++ coin i own: " + GameProfile.SharedInstance.Player.specialCurrencyCount + "++++++++++++++");
			// Both events are subscribed before PurchaseProduct, so a result reported during that
			// call still reaches a handler.
			SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetOneKeyLeveSuccess;
			SkyNetSDKController.PurchaseFailedEvent += OnSkyNetOneKeyLeveFailed;
			PlayerStats player = GameProfile.SharedInstance.Player;
            // Shortfall example: cost 50 with balance 30 gives consumeNum 20, which picks the
            // diamond shop item by count.
            int consumeNum = levelConfigData.OneKeyCompConsumeNumbers[0] - player.specialCurrencyCount;

			string strProductsID = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(eItemType.ItemType_Diamond, consumeNum);
            SkyNet.PurchaseProduct(strProductsID);
            return;
        }
            OneKeyPassSuccess();
            return;
    }

    /// <summary>
    /// Deducts the one-key cost, marks the level current, updates level state and saves, then hides
    /// this panel, resets MovingBoxMgr and refreshes the level chooser before showing the map.
    /// Unlike the purchase path, it grants no rewards and opens no win panel.
    /// </summary>
    void OneKeyPassSuccess()
    {
        FubenConfigData levelConfigData = null;
        int nLevelId = GameLevelMgr.SharedInstance.LevelToPlay;

        LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(nLevelId, out levelConfigData);
        if (levelConfigData == null)
        {
            Debug.LogError("NOT find Level Info Level : " + nLevelId);
            return;
        }
        LevelStats levelStats = GameProfile.SharedInstance.Player.mLevelDataMgr.GetLevelStatsByLevelId(nLevelId);

        string moneysdkdesc = DsTrack.GetMoneySDKText(eStatisticsSDK.eStatisticsSDK_SuperComplete);
        GameProfile.SharedInstance.Player.AddGameMoney(eItemType.ItemType_Diamond, -levelConfigData.OneKeyCompConsumeNumbers[0], moneysdkdesc); //钻石消耗

        // CurrentLevelID is set before UpdateLevelState and Serialize so both see the passed
        // level.
        GameProfile.SharedInstance.CurrentLevelID = nLevelId;
        GameLevelMgr.SharedInstance.UpdateLevelState();
        GameProfile.SharedInstance.Serialize();
        gameObject.SetActive(false);
        MovingBoxMgr.ShareInstance.Reset();
        WorldMapUIMgr.Instance.mChooseLevelUI.UpdateLevelUI();
        WorldMapUIMgr.Instance.OpenBackGroundUI();
    }

    /// <summary>
    /// Runs after a successful store purchase: removes both handlers first so a later purchase does
    /// not call it again, records the product, grants the pass rewards, opens the win panel, then
    /// deducts the one-key cost and saves.
    /// </summary>
    void OnSkyNetOneKeyLeveSuccess(string productsId)
    {
		SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetOneKeyLeveSuccess;
		SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetOneKeyLeveFailed;
        SkyNet.SkyNetDebugLog("OnSkyNetPurchaseSuccess() Called!");
        PlayerStats player = GameProfile.SharedInstance.Player;
        player.AddSDKSuccessItem(productsId);

        FubenConfigData levelConfigData = null;
        int nLevelId = GameLevelMgr.SharedInstance.LevelToPlay;

        LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(nLevelId, out levelConfigData);
        if (levelConfigData == null)
        {
            Debug.LogError("NOT find Level Info Level : " + nLevelId);
            return;
        }
        LevelStats levelStats = GameProfile.SharedInstance.Player.mLevelDataMgr.GetLevelStatsByLevelId(nLevelId);
        // bIsFirstPass is read before UpdateLevelState runs below, so rewards and the win panel
        // reflect the state before this pass.
        levelWinGainAward(levelConfigData, levelStats.bIsFirstPass);
        LevelResultUIMgr.Instance.OpenLevelWinUI(nLevelId, levelStats.bIsFirstPass);

        string moneysdkdesc = DsTrack.GetMoneySDKText(eStatisticsSDK.eStatisticsSDK_SuperComplete);
        GameProfile.SharedInstance.Player.AddGameMoney(eItemType.ItemType_Diamond, -levelConfigData.OneKeyCompConsumeNumbers[0], moneysdkdesc); //钻石消耗

        GameProfile.SharedInstance.CurrentLevelID = nLevelId;
        GameLevelMgr.SharedInstance.UpdateLevelState();

        GameProfile.SharedInstance.Serialize();
        gameObject.SetActive(false);
    }

	/// <summary>
	/// Only logs and removes both handlers; no currency or level state changes.
	/// </summary>
	void OnSkyNetOneKeyLeveFailed(string productsId)
	{
		SkyNet.SkyNetDebugLog("OnSkyNetPurchaseFailed() Called!");
		TRAnalytics.logEvent("IAPPurchaseFailed");
		SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetOneKeyLeveSuccess;
		SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetOneKeyLeveFailed;
	}

	/// <summary>
	/// Uses the first-pass award list when bIsFirstPass is true, otherwise nPassAwardID3, and adds
	/// every listed item to the player tagged with the level-pass statistics text; if GetPrizeInfo
	/// returns null, reading Count throws.
	/// </summary>
	void levelWinGainAward(FubenConfigData levelConfigData, bool bIsFirstPass)
    {
        List<PrizeShowData> PrizeShowDataList = null;
        if (bIsFirstPass) //未完成就是第一次完成
        {
            PrizeShowDataList = PrizeDataMgrMgr.Instance.GetPrizeInfo(levelConfigData.nFristPassAwardID);
        }
        else
        {
            PrizeShowDataList = PrizeDataMgrMgr.Instance.GetPrizeInfo(levelConfigData.nPassAwardID3);
        }
        int nCount = PrizeShowDataList.Count;
        PrizeShowData prizeshowData = null;
        string moneysdkdesc = DsTrack.GetMoneySDKText(eStatisticsSDK.eStatisticsSDK_LevelPassAward);
        for (int i = 0; i < nCount; ++i)
        {
            prizeshowData = PrizeShowDataList[i];
            GameProfile.SharedInstance.Player.CommonAddAwardItem(prizeshowData.eGoodsType, prizeshowData.nGoodsId, prizeshowData.nGoodsNum,moneysdkdesc);
        }
    }

    /// <summary>
    /// Back chain after this: shop returns to the upgrade window, which returns here via
    /// myOpenLoseUI. The shared background is shown before this panel hides.
    /// </summary>
    void OnClickCharLevelUpBtn(GameObject go)
    {
        PELRIMEXCharacterInfoMgr.Instance.mPELRIMEXCharacterInfoMainUI.PreWindowCallBack = myOpenLoseUI;
        PELRIMEXCharacterInfoMgr.Instance.OpenPELRIMEXUpgradePanelMainUI();
        PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = PELRIMEXCharacterInfoMgr.Instance.OpenPELRIMEXUpgradePanelMainUI;
        WndCharacterSelectUIMgr.Instance.OpenBg(true);
        gameObject.SetActive(false);

    }

    /// <summary>
    /// Same chain as the upgrade button, but through the prewar props window.
    /// </summary>
    void OnClickUpdateSkillBtn(GameObject go)
    {

        PELRIMEXPrewarPropsMgr.Instance.mPELRIMEXPrewarPropsMainUI.PreWindowCallBack = myOpenLoseUI;
        PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXPropsMainUI();
        PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXPropsMainUI;
        WndCharacterSelectUIMgr.Instance.OpenBg(true);
        gameObject.SetActive(false);

    }

    /// <summary>
    /// Opens the shop on its super-gift page; closing it returns straight here.
    /// </summary>
    void OnClickStarHelpRunBtn(GameObject go)
    {
        PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = myOpenLoseUI;
        PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_SuperGift);
        WndCharacterSelectUIMgr.Instance.OpenBg(true);
        gameObject.SetActive(false);
        
    }
    /// <summary>
    /// Return target for the windows above: reopens the panel and finger hint only when hidden, so
    /// a repeated callback does not reopen them, and always closes the shared background those
    /// buttons opened.
    /// </summary>
    void myOpenLoseUI()
    {
        if (!gameObject.activeSelf)
        {
            mFingerTip.Open();
            gameObject.SetActive(true);
        }

        WndCharacterSelectUIMgr.Instance.CloseBg();
    }

    /// <summary>
    /// Only hides; labels keep their values until the next OpenLevelLoseUI.
    /// </summary>
    public void CloseLevelLoseUI()
    {
        gameObject.SetActive(false);
    }


}
