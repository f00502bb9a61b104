using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lobby: the character carousel, the money bar on the background behind it and the other
/// screens, the rank button and the gift carousel button. Loaded as a dialog on first access.
/// </summary>
public class WndCharacterSelectUIMgr : MonoBehaviour
{
    private static WndCharacterSelectUIMgr instance = null;

    public GameObject mWndCharacterSelectUI;
    public CharacterRootHandle mCharacterRootHandle;

    public GameObject mBg;
    public GameObject mMoneyBar;
    public UILabel mCoinLabel;
    public UILabel mDiamondLabel;
    public UILabel mEnergyLabel;

    /// <summary>
    /// The drop rank button, shown while the server's drop config is on.
    /// </summary>
    public GameObject mRankBtn;
    public EndlessRankUI mEndlessRankUI;
    public GameObject mCarouselPackageBtn;

    /// <summary>
    /// The lobby's buttons to the other screens.
    /// </summary>
    public GameObject mCharacterInfoBtn;
    public GameObject mShopBtn;
    public GameObject mLotteryBtn;
    public GameObject mStartBtn;
    public GameObject mWorldMapBtn;
    public GameObject mChallengeBtn;
    public GameObject mEndlessRankBtn;
    public GameObject mSettingBtn;
    public GameObject mNickNameBtn;

    private PELRIMEXSettingMainUI mPELRIMEXSettingMainUI;

    /// <summary>
    /// The mark on the character button with the number of characters that can be exchanged.
    /// </summary>
    public GameObject mCharacterTips;
    public UILabel mCharacterTipsNum;

    public static WndCharacterSelectUIMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WndCharacterSelectMgr);
                instance = obj.GetComponent<WndCharacterSelectUIMgr>();
            }
            return instance;
        }
    }

    void Awake()
    {
        UIEventListener.Get(mCharacterInfoBtn).onClick += OnClickCharacterInfoBtn;
        UIEventListener.Get(mShopBtn).onClick += OnClickShopBtn;
        UIEventListener.Get(mLotteryBtn).onClick += OnClickLotteryBtn;
        UIEventListener.Get(mStartBtn).onClick += OnClickStartBtn;
        UIEventListener.Get(mWorldMapBtn).onClick += OnClickWorldMapBtn;
        UIEventListener.Get(mChallengeBtn).onClick += OnClickChallengeBtn;
        UIEventListener.Get(mEndlessRankBtn).onClick += OnClickEndlessRankBtn;
        UIEventListener.Get(mRankBtn).onClick += OnClickDropRankBtn;
        UIEventListener.Get(mSettingBtn).onClick += OnClickSettingBtn;
        UIEventListener.Get(mNickNameBtn).onClick += OnClickNickNameBtn;
    }

    private void OnClickCharacterInfoBtn(GameObject go)
    {
        PELRIMEXCharacterInfoMgr.Instance.OpenPELRIMEXUpgradePanelMainUI();
        PELRIMEXCharacterInfoMgr.Instance.mPELRIMEXCharacterInfoMainUI.PreWindowCallBack = OpenWndCharacterSelectUI;
    }

    private void OnClickShopBtn(GameObject go)
    {
        PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Phy);
        PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = OpenWndCharacterSelectUI;
    }

    private void OnClickLotteryBtn(GameObject go)
    {
        LotteryMgr.Instance.Open();
    }

    /// <summary>
    /// The endless run starts from the prewar props screen.
    /// </summary>
    private void OnClickStartBtn(GameObject go)
    {
        OpenBg(true);
        PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXPrewarPropsMainUI();
        PELRIMEXPrewarPropsMgr.Instance.mPELRIMEXPrewarPropsMainUI.PreWindowCallBack = OpenWndCharacterSelectUI;
    }

    private void OnClickWorldMapBtn(GameObject go)
    {
        WorldMapUIMgr.Instance.OpenBackGroundUI();
    }

    private void OnClickChallengeBtn(GameObject go)
    {
        PELRIMEXChallengeChooseMgr.Instance.OpenPELRIMEXChallengeChooseUI();
    }

    private void OnClickEndlessRankBtn(GameObject go)
    {
        OpenRankUI(RankType.eEndlessRank);
    }

    private void OnClickDropRankBtn(GameObject go)
    {
        OpenRankUI(RankType.eDropRank);
    }

    /// <summary>
    /// The rank window loads on its first open.
    /// </summary>
    private void OpenRankUI(RankType type)
    {
        if (mEndlessRankUI == null)
        {
            mEndlessRankUI = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_EndlessRank).GetComponent<EndlessRankUI>();
        }
        EndlessRankNetwork.bIsClickOpenRankUI = true;
        mEndlessRankUI.OpenEndlessRankUI(type);
    }

    /// <summary>
    /// The settings window loads on its first open.
    /// </summary>
    private void OnClickSettingBtn(GameObject go)
    {
        if (mPELRIMEXSettingMainUI == null)
        {
            mPELRIMEXSettingMainUI = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_PELRIMEXSettingMgr).GetComponentInChildren<PELRIMEXSettingMainUI>(true);
        }
        mPELRIMEXSettingMainUI.OpenPELRIMEXSettingMainUI();
    }

    /// <summary>
    /// The nickname sent with the rank scores is typed in its own dialog over the lobby.
    /// </summary>
    private void OnClickNickNameBtn(GameObject go)
    {
        WndNickNameUIMgr.Instance.OpenWndNickNameUI();
    }

    public void OpenWndCharacterSelectUI()
    {
        NGUITools.SetActive(mWndCharacterSelectUI, true);
        OpenBg(true);
        UpdateCharacterSelectUI();
        // The gift carousel shows while it has a gift to offer.
        NGUITools.SetActive(mCarouselPackageBtn, true);
        NGUITools.SetActive(mCarouselPackageBtn, mCarouselPackageBtn.GetComponent<CarouselPackageManager>().Open());
    }

    /// <summary>
    /// bCloseBg also hides the background; false keeps it for the screen opened next.
    /// </summary>
    public void CloseWndCharacterSelectUI(bool bCloseBg)
    {
        NGUITools.SetActive(mWndCharacterSelectUI, false);
        if (bCloseBg)
        {
            CloseBg();
        }
    }

    public void OpenBg(bool bShowMoney)
    {
        NGUITools.SetActive(mBg, true);
        NGUITools.SetActive(mMoneyBar, bShowMoney);
        UpdataCharMoney();
    }

    public void CloseBg()
    {
        NGUITools.SetActive(mBg, false);
    }

    public void UpdataCharMoney()
    {
        PlayerStats player = GameProfile.SharedInstance.Player;
        mCoinLabel.text = player.coinCount.ToString();
        mDiamondLabel.text = player.specialCurrencyCount.ToString();
        mEnergyLabel.text = player.energyCount.ToString();
    }

    /// <summary>
    /// Shows the active character in the carousel when the lobby is open.
    /// </summary>
    public void UpdateCharacterSelectUI()
    {
        if (mWndCharacterSelectUI.activeSelf)
        {
            mCharacterRootHandle.OpenCharacterRootUI(GameProfile.SharedInstance.GetActiveCharacter());
        }
    }

    public CharacterStats getCurrentCharacterStas()
    {
        return mCharacterRootHandle.getCurrentCharacterStas();
    }

    public void UpdateCharacterTipsNum()
    {
        int canExchangeNum = CharacterNameTagMgr.CurrentCanExchangeNum;
        NGUITools.SetActive(mCharacterTips, canExchangeNum > 0);
        mCharacterTipsNum.text = canExchangeNum.ToString();
    }

    public void UpdateRankBtnState(bool isShow)
    {
        NGUITools.SetActive(mRankBtn, isShow);
    }

    /// <summary>
    /// Refreshes the rank window with new rows; the rank network calls it with null after the
    /// window's own callback has shown the rows, which leaves them as they are.
    /// </summary>
    public void UpdateEndlessRankUI(List<EndlessRankData> rankDataList)
    {
        if (mEndlessRankUI != null && rankDataList != null)
        {
            mEndlessRankUI.UpdateEndlessRankUI(rankDataList);
        }
    }

    public void DisableCarouselPackageBtn()
    {
        NGUITools.SetActive(mCarouselPackageBtn, false);
    }
}
