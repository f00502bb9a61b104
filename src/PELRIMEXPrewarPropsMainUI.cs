/*
 * Drives the pre-battle screen shown before an endless run or a boss fight. The PrewarProps_State
 * passed to the open method picks the mode and stays in a field that later clicks and tip
 * refreshes read. For endless play, the start button spends one energy. For a boss fight, it asks
 * the boss network to enter. When energy, boss attempts or currency run short, the code jumps to
 * the shop, shows a confirm dialog or starts an SDK purchase whose success handler resumes the
 * same step. Once energy is spent or a fight is entered, a cull panel opens whose callbacks hide
 * this screen and start the game in the mode set on GameController.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;
using AverageSdk;
using DragonU3DSDK.Network.API.ILProtocol;
using DragonU3DSDK.Network.API.Protocol;
using DragonU3DSDK;
using TxFunctionUtilsForCSharp;
public class PELRIMEXPrewarPropsMainUI:UIBase
{
    public GameObject mCloseButton;
    public GameObject mStartGameButton;
    public GameObject mStartGameButtonEffect;
    public GameObject mStartGameFont;
    public PELRIMEXLowerHalfUI mUpperHalfUI;
    public PELRIMEXLowerHalfUI mLowerHalfUI;
    public UILabel mMysteriousBlessings;
    public PELRIMEXPrewarBoxHandle mMysteryBox;
    private bool bAboutUsShow = false;
    /// <summary>
    /// Holds no mode (0) until a screen is opened; the open method compares against
    /// the previous value to decide the lower half's animation.
    /// </summary>
    private PrewarProps_State mPrewarProps_State;

    //boss
    public UILabel mBossTipsLabel;
    public UILabel mBossTipsTimeLabel;
    public GameObject mAddPlayBossTime;
    public UISprite mCostSprite;
    public UILabel mCostLabel;
    public GameObject mBossTipObj;
    /// <summary>
    /// Follow-up to run after a boss attempt is bought. Each confirmed OnClickBuyPlayTime call sets
    /// it: null from the add button, PlayBoss from the out-of-attempts dialog. The SDK success
    /// handler passes it back in so the retry keeps it.
    /// </summary>
    private BuyBossTimePlayBoss mBuyBossTimeCallBack;
    private delegate void BuyBossTimePlayBoss();
    // Use this for initialization
    void Start()
    {
        // Listeners are attached once here, so the three button objects must already be assigned
        // when Start runs.
        addUIEventListener();
    }

    private void addUIEventListener()
    {
        UIEventListener.Get(this.mCloseButton).onClick += this.OnClickCloseButton;
        UIEventListener.Get(this.mStartGameButton).onClick += this.OnClickStartGameButton;
        UIEventListener.Get(this.mAddPlayBossTime).onClick += this.OnClickAddPlayBossTimeButton;
    }
    private void OnClickCloseButton(GameObject go)
    {
        CloseWindow();
        ClosePELRIMEXPrewarPropsMainUI();
        // The shop's back callback is pointed at the character select window, so leaving the shop
        // later returns there rather than to this screen.
        PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = new preWindowOpenCallBack(WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI);
    }
    private void OnClickStartGameButton(GameObject go)
    {
        if (mPrewarProps_State == PrewarProps_State.PrewarProps_State_EndLess)
        {
            // Endless play needs at least one energy. With 0 energy, 0 - 1 < 0, so the player goes
            // to the shop or to a purchase.
            if (GameProfile.SharedInstance.Player.energyCount - 1 < 0)
            {
                if (GlobalConfig.IsDirectlyShowShop)
                {
                    PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Phy);
                    PELRIMEXPrewarPropsMgr.Instance.CloseDialog();
                }
                else 
                {
                    PlayerStats mPlayer = GameProfile.SharedInstance.Player;
                    int currentCount = mPlayer.energyCount;
                    // Shortfall up to one energy; for example, 0 energy held gives 1.
                    int differNum = 1 - currentCount;
                    // The result decides whether the purchase starts at once; when it is false, a
                    // confirm dialog asks first.
                    bool isPayMoney = ISingleton<PushGiftManager>.Instance.showMaxAccountingByAction(Accounting_Prop_Action.StartGame, Accounting_Prop_Type.Energy);
                    if (isPayMoney)
                    {
						// Handlers are subscribed before the purchase call so its result is
						// caught, and each handler removes both of them again.
						SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetStartGameSuccess;
						SkyNetSDKController.PurchaseFailedEvent += OnSkyNetStartGameFailed;
                        differNum = -1;
                        string mPurchasesProductsId = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(eItemType.ItemType_Energy,differNum);
						SkyNet.PurchaseProduct(mPurchasesProductsId);
                    }
                    else 
                    {
                        // When the dialog answers, the handler clears the whole delegate, so it
                        // cannot run for a later dialog; any other handler on the same delegate is
                        // dropped as well.
                        CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate += delegate(bool isOk)
                        {
                            CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate = null;

                            if (isOk)
                            {
                                SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetStartGameSuccess;
                                SkyNetSDKController.PurchaseFailedEvent += OnSkyNetStartGameFailed;
                                string mPurchasesProductsId = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(eItemType.ItemType_Energy, differNum);
                                SkyNet.PurchaseProduct(mPurchasesProductsId);
                            }

                        };
                        CommonDialogMgr.Instance.OpenCommonDialogUI("还需"+differNum+"能量才能开始无尽游戏,"+PELRIMEXShopDataMgr.Instance.GetShopTipsByCount(eItemType.ItemType_Energy,differNum)+"？");
                    }
                }
            }
            else
            {
                // The mode must be set before ReduceEnergy, because CullPanelSuccess reads it to
                // start the game.
                GameController.SharedInstance.mPlayGameMode = ePlayGameMode.ePlayGameMode_Endless;//改为无尽
                AudioManager.SharedInstance.PlayBackgroundMusic(AudioManager.Sound_List.Bg_InGame);
                ReduceEnergy();
            }
           
        }
        else if (mPrewarProps_State == PrewarProps_State.PrewarProps_State_Boss)
        {
            // Remaining attempts are not checked here; EnterBossFighting checks them once the
            // server replies.
            PlayBoss();
        }
    }
    private void PlayBoss()
    {
        CommonDialogMgr.Instance.WaitUI(true);
        // EnterBossFighting is the callback for this request.
        ISingleton<BossNetWork>.Instance.RequestToEnterBoss(EnterBossFighting);
    }
    /// <summary>
    /// Returns true only when direct-shop mode is on and the player lacks the boss cost in the
    /// currency chosen by mCostType: 3 checks coins, 2 checks specialCurrency and opens the diamond
    /// tab. On true, it also opens the shop tab and closes this dialog. Any other cost type returns
    /// false. For example, a cost of 50 with 30 coins held gives true.
    /// </summary>
    private bool IsToShop()
    {
        bool isShop = false;
        if (GlobalConfig.IsDirectlyShowShop)
        {
            ePELRIMEXShopDataState type = ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin;
            if (BossConfigData.Instance.mCostType == 3)
            {
                type = ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin;
                isShop = GameProfile.SharedInstance.Player.coinCount < BossConfigData.Instance.mCostCount;
            }
            else if (BossConfigData.Instance.mCostType == 2)
            {
                type = ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Diamond;
                isShop = GameProfile.SharedInstance.Player.specialCurrencyCount < BossConfigData.Instance.mCostCount;
            }
            if (isShop)
            {
                // Leaving the shop reopens this screen in boss mode.
                PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = ShopBackBossMainUI;
                PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(type);
                PELRIMEXPrewarPropsMgr.Instance.CloseDialog();
            }
        }
        return isShop;
    }
    private void OnClickAddPlayBossTimeButton(GameObject go)
    {
        if (IsToShop() == false)
        {
            // No follow-up action is passed, so a bought attempt only refreshes the tip.
            OnClickBuyPlayTime(true);
        }
    }
    /// <summary>
    /// Runs when the server reports no attempts left. It buys one at once or asks first, and a
    /// confirmed buy re-enters the fight through PlayBoss.
    /// </summary>
    private void TipBossPlayTimeCost()
    {
        string strType = string.Empty;
        if (BossConfigData.Instance.mCostType == 2)
        {
            strType = ("钻石");
        }
        else if (BossConfigData.Instance.mCostType == 3)
        {
            strType = ("金币");
        }

        bool isPayMoney = ISingleton<PushGiftManager>.Instance.showMaxAccountingByAction(Accounting_Prop_Action.BossBuyTime, Accounting_Prop_Type.All);
        if (isPayMoney)
        {
            OnBuyAndPlayBoss(true);
        }
        else
        {
            // Added with +=; OnBuyAndPlayBoss takes itself off on the answer.
            CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate += OnBuyAndPlayBoss;
            CommonDialogMgr.Instance.OpenCommonDialogUI("挑战次数不足,购买一次需消耗"+BossConfigData.Instance.mCostCount+strType+"\n是否继续？");
        }
    }
    private void OnBuyAndPlayBoss(bool isOk)
    {
        CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate -= OnBuyAndPlayBoss;
        if (isOk)
        {
            // PlayBoss is the follow-up, so once the server grants the attempt, entry is requested
            // again.
            OnClickBuyPlayTime(true,PlayBoss);
        }
    }
    /// <summary>
    /// The dialog and its handler are set up in the coroutine's first step, which runs inside
    /// StartCoroutine; the yield only ends it. On OK, IsToShop is checked again before the
    /// shortfall is bought.
    /// </summary>
    private IEnumerator WaitOneFrameOpenDilog(eItemType type,int differNum,string costType)
    {
        CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate += delegate(bool isOK)
        {
            CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate = null;

            if (isOK)
            {
                if (IsToShop() == false)
                {
                    SureToBuyBossTime(type, differNum);
                }
            }

        };
        CommonDialogMgr.Instance.OpenCommonDialogUI("还需" + differNum + costType + "才能购买一次挑战次数," + PELRIMEXShopDataMgr.Instance.GetShopTipsByCount(type, differNum) + "？");
        yield return 0;
    }
    /// <summary>
    /// Server callback after an attempt is bought; it runs the stored follow-up and then refreshes
    /// the attempts label.
    /// </summary>
    private void AddBossTimePlay()
    {
        if (mBuyBossTimeCallBack != null)
        {
            mBuyBossTimeCallBack();
        }
        UpdateBossTip();
    }
    /// <summary>
    /// With enough currency, the cost is deducted locally, the server is told and the profile is
    /// saved. Otherwise the shortfall is bought through the SDK or a dialog asks first. For
    /// example, a cost of 20 diamonds with 15 held leaves differNum = 5 and itemType Diamond. A
    /// false isOk does nothing.
    /// </summary>
    private void OnClickBuyPlayTime(bool isOk,BuyBossTimePlayBoss action = null)
    {
        if (isOk)
        {
            // This is stored before the null-player return, so the SDK success handler can pass it
            // back in.
            mBuyBossTimeCallBack = action;
            PlayerStats mPlayer = GameProfile.SharedInstance.Player;
            if (mPlayer == null)
            {
                return;
            }
            string strType = string.Empty;
            bool isDeductMoney = false;
            eItemType itemType = eItemType.ItemType_Nor;
            int differNum = 0;
            if (BossConfigData.Instance.mCostType == 2)
            {
                if (mPlayer.specialCurrencyCount >= BossConfigData.Instance.mCostCount)
                {
                    isDeductMoney = true;
                    // Currency is deducted before the server request is sent, not after its reply.
                    mPlayer.specialCurrencyCount -= BossConfigData.Instance.mCostCount;
                }
                else
                {
                    differNum = BossConfigData.Instance.mCostCount - mPlayer.specialCurrencyCount;
                }
                strType = ("钻石");
                itemType = eItemType.ItemType_Diamond;
            }
            else if (BossConfigData.Instance.mCostType == 3)
            {
                if (mPlayer.coinCount >= BossConfigData.Instance.mCostCount)
                {
                    isDeductMoney = true;
                    mPlayer.coinCount -= BossConfigData.Instance.mCostCount;
                }
                else
                {
                    differNum = BossConfigData.Instance.mCostCount - mPlayer.coinCount;
                }
                strType = ("金币");
                itemType = eItemType.ItemType_Coin;
            }
            if (isDeductMoney)
            {
                WndCharacterSelectUIMgr.Instance.UpdataCharMoney();
                ISingleton<BossNetWork>.Instance.AskBossBuyPlayTime(AddBossTimePlay);
                GameProfile.SharedInstance.Serialize();
            }
            else
            {
                // Cost type 1 only shows a notice and starts no purchase.
                if (BossConfigData.Instance.mCostType == 1)
                {
                    CommonDialogMgr.Instance.OkUI("" + strType + "不足！");
                }
                else
                {
                    bool isPayMoney = ISingleton<PushGiftManager>.Instance.showMaxAccountingByAction(
                        Accounting_Prop_Action.BossBuyTime, Accounting_Prop_Type.All);
                    if (isPayMoney == false)
                    {
                        // Without an immediate purchase, a confirm dialog is opened through the
                        // coroutine.
                        StartCoroutine(WaitOneFrameOpenDilog(itemType, differNum, strType));
                    }
                    else
                    {
                        SureToBuyBossTime(itemType, differNum);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Buys the shop product matched to the item type and shortfall. The success handler records it
    /// and calls OnClickBuyPlayTime again, which re-checks the balance.
    /// </summary>
    private void SureToBuyBossTime(eItemType type,int differNum)
    {
        SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetBuyPlayBossTimeSuccess;
        SkyNetSDKController.PurchaseFailedEvent += OnSkyNetBuyPlayBossTimeFailed;
        string mPurchasesProductsId = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(type, differNum);
        SkyNet.PurchaseProduct(mPurchasesProductsId);
    }
    private void OnSkyNetBuyPlayBossTimeSuccess(string productsId)
    {
        SkyNet.SkyNetDebugLog("OnSkyNetPurchaseSuccess() Called!");

        SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetBuyPlayBossTimeSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetBuyPlayBossTimeFailed;
        PlayerStats mPlayerStats = GameProfile.SharedInstance.Player;
        // The bought item is added to the player before the retry, so the retry sees the new
        // balance.
        mPlayerStats.AddSDKSuccessItem(productsId);
        OnClickBuyPlayTime(true, mBuyBossTimeCallBack);
    }
    private void OnSkyNetBuyPlayBossTimeFailed(string productsId)
    {
        SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetBuyPlayBossTimeSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetBuyPlayBossTimeFailed;
    }
    private void EnterBossFighting()
    {
        // mResidueNum is read after the server reply; zero or less leads to buying an attempt.
        if (BossConfigData.Instance.mResidueNum <= 0)
        {
            TipBossPlayTimeCost();
        }
        else 
        {
            GameController.SharedInstance.mPlayGameMode = ePlayGameMode.ePlayGameMode_Boss;//改为boss战
            // Boss state is reset before the cull panel opens and the fight starts.
            BossManager.Instance.Reset();
            AudioManager.SharedInstance.PlayBackgroundMusic(AudioManager.Sound_List.Bg_InGame);
            PELRIMEXCullPanelMgr.Instance.OpenPELRIMEXCullPanelUI(CullPanelSuccess, WaitCullPanelSuccess);
        }
    }
    /// <summary>
    /// Spends one energy through AddGameMoney with -1 and a tracking text, saves the profile, then
    /// opens the cull panel.
    /// </summary>
    private void ReduceEnergy()
    {
        string sdkText = DsTrack.GetMoneySDKText(eStatisticsSDK.InGameAdd);
        GameProfile.SharedInstance.Player.AddGameMoney(eItemType.ItemType_Energy,-1, sdkText);
        GameProfile.SharedInstance.Serialize();
        PELRIMEXCullPanelMgr.Instance.OpenPELRIMEXCullPanelUI(CullPanelSuccess, WaitCullPanelSuccess);
    }
    private void WaitCullPanelSuccess()
    {
        ClosePELRIMEXPrewarPropsMainUI();
        WndCharacterSelectUIMgr.Instance.CloseBg();
    }
    private void CullPanelSuccess()
	{
		// Uses the mode set earlier: Endless in the start click, Boss in EnterBossFighting.
		GameController.SharedInstance.OneOnePressStartGame (GameController.SharedInstance.mPlayGameMode);
    }
    private void OnSkyNetStartGameSuccess(string productsId)
    {
		SkyNet.SkyNetDebugLog("OnSkyNetPurchaseSuccess() Called!");

		SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetStartGameSuccess;
		SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetStartGameFailed;
        PlayerStats mPlayerStats  =  GameProfile.SharedInstance.Player;
        mPlayerStats.AddSDKSuccessItem(productsId);
        // After a bought energy, the same spend-and-start path runs without rechecking the count.
        ReduceEnergy();

    }
    private void OnSkyNetStartGameFailed(string productsId)
    {
		SkyNet.SkyNetDebugLog("OnSkyNetPurchaseFailed() Called!");
        // A failed purchase is only logged and unsubscribed; the screen stays as it was.
        TRAnalytics.logEvent("IAPPurchaseFailed",false,false);
		SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetStartGameSuccess;
		SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetStartGameFailed;
    }
    private void ShopBackBossMainUI()
    {
        OpenPELRIMEXPrewarPropsMainUI(PrewarProps_State.PrewarProps_State_Boss);
    }
    //打开购买界面
    public void OpenPELRIMEXPrewarPropsMainUI(PrewarProps_State state= PrewarProps_State.PrewarProps_State_EndLess)
    {
        PrewarProps_State mStateOld = mPrewarProps_State;
        mPrewarProps_State = state;
        NGUITools.SetActive(mStartGameButton, true);
        NGUITools.SetActive(gameObject, true);
        // Any running shake is stopped and the rotation reset before a new looping shake, so
        // reopening does not stack tweens.
        iTween.Stop(mStartGameFont);
        mStartGameFont.transform.localRotation = Quaternion.identity;
        iTween.ShakeRotation(mStartGameFont, iTween.Hash("z", 3f, "time", 2f, "delay", 2f, "speed", 10, "loopType", iTween.LoopType.loop));
        NGUITools.SetActive(mUpperHalfUI.gameObject, false);
        // isUp is true only when the mode differs from the last open, which includes the first
        // open from the zero value.
        bool isUp = (mStateOld == mPrewarProps_State) ? false : true;
        mLowerHalfUI.UpdataLowerHalfUI(isUp, mPrewarProps_State);
        UpdateMysteriousBlessings();

        NGUITools.SetActive(mMysteryBox.gameObject, false);
        WndCharacterSelectUIMgr.Instance.CloseWndCharacterSelectUI(false);
        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close, false);
        UpdateBossTip();
    }
    /// <summary>
    /// Endless mode hides and blanks the boss widgets. Boss mode shows the remaining attempts and
    /// the cost, with the icon picked by cost type. Other cost types leave the icon unchanged.
    /// </summary>
    private void UpdateBossTip()
    {
        if (mPrewarProps_State == PrewarProps_State.PrewarProps_State_EndLess)
        {
            mBossTipObj.SetActive(false);
            mBossTipsLabel.text = string.Empty;
            mBossTipsTimeLabel.text = string.Empty;
            mAddPlayBossTime.SetActive(false);
        }
        else if (mPrewarProps_State == PrewarProps_State.PrewarProps_State_Boss) 
        {
            mBossTipObj.SetActive(true);
            mBossTipsLabel.text = "提示：战前道具有助于你更快打倒Boss！";
            mBossTipsTimeLabel.text = "当天剩余挑战次数:[ffff00]"+BossConfigData.Instance.mResidueNum;
            mAddPlayBossTime.SetActive(true);
            if (BossConfigData.Instance.mCostType == 2)
            {
                mCostSprite.spriteName = "1002";
            }
            else if (BossConfigData.Instance.mCostType == 3)
            {
                mCostSprite.spriteName = "1001";
            }
            mCostLabel.text = string.Empty + BossConfigData.Instance.mCostCount;
        }

    }
    //打开生成道具后的页面
    public void OpenPELRIMEXPropsMainUI()
    {
        NGUITools.SetActive(mStartGameButton, false);
        NGUITools.SetActive(gameObject, true);

        mUpperHalfUI.UpdataUpperHalfUI();
        NGUITools.SetActive(mLowerHalfUI.gameObject, false);
        UpdateMysteriousBlessings();
        NGUITools.SetActive(mMysteryBox.gameObject, false);

        WndCharacterSelectUIMgr.Instance.CloseWndCharacterSelectUI(false);
        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close, false);

        mBossTipObj.SetActive(false);
    }
    //关闭购买界面
    public void ClosePELRIMEXPrewarPropsMainUI()
    {
        NGUITools.SetActive(gameObject, false);
        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close, false);
    }

    /// <summary>
    /// With the default _Max, it finds the first owned prop with ID 1001 or 1007 whose show seat is
    /// 3 or equals the current state's number, and uses that prop's effect type. The matching
    /// effect config then fills the label, with each # replaced by nPercentage; a percentage of 10
    /// turns # into 10. If no prop matches, the label stays empty. With an explicit type that has
    /// no config entry, the label keeps its text.
    /// </summary>
    public void UpdateMysteriousBlessings(PrewarPropEffectType eType = PrewarPropEffectType.PrewarPropEffectType_Max)
    {
        if (eType == PrewarPropEffectType.PrewarPropEffectType_Max)
        {
            mMysteriousBlessings.text = string.Empty;
            PlayerStats mPlayer = GameProfile.SharedInstance.Player;
            if (mPlayer != null)
            {
                List<PrewarPropsData> mPropsDataList = mPlayer.mPrewarPropsDataMgr.PrewarPropsListData;
                PrewarPropsData mData = mPropsDataList.Find((data) => ((data.nPropsID == 1001 || data.nPropsID == 1007) && (data.configData.mShowSeat == 3 || (int)mPrewarProps_State == data.configData.mShowSeat)));
                if (mData != null)
                {
                    eType = mData.ePrewarPropEffectType;
                }
            }
        }
        // The effects config is loaded before every lookup.
        LoadConfigMgr.Instance.LoadPropEffectsConfigData();
        PropEffectsConfigData propEffectsConfig = null;
        if (LoadConfigMgr.Instance.mDicPropEffectsConfigData.TryGetValue((int)eType, out propEffectsConfig))
        {
            mMysteriousBlessings.text = propEffectsConfig.strEffectsName.Replace("#", propEffectsConfig.nPercentage.ToString());
        }
        // The start button effect follows whether the label now has text.
        SetStartGameButtonEffectShow(true);
    }

    public void UpdataAfterSelectItem(int itemIndex)
    {
    }

    public void OpenMysteryBox()
    {
        // The bought-box reward list is reset to one CelebrationReward before the box is shown and
        // played.
        RewardManager.ClearReward( Mystery_Box_Prop.MYSTERY_BOX_TYPE.bought_box );
        RewardManager.AddReward( new CelebrationReward(),Mystery_Box_Prop.MYSTERY_BOX_TYPE.bought_box );
        NGUITools.SetActive(mMysteryBox.gameObject,true);
        mMysteryBox.PlayOpenBox();
    }

    public void SetStartGameButtonEffectShow(bool isShow = true)
    {
        // Returns quietly when either reference is unassigned.
        if (mStartGameButtonEffect == null || mMysteriousBlessings == null)
        {
            return;
        }
        if (mMysteriousBlessings.text == string.Empty)
        {
            NGUITools.SetActive(mStartGameButtonEffect, false);
        }
        else
        {
            // The effect is switched off first, so one that is already on is enabled afresh.
            NGUITools.SetActive(mStartGameButtonEffect, false);
            NGUITools.SetActive(mStartGameButtonEffect, isShow);
        }
    }
}
