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

    public GameObject mRankBtn;
    public EndlessRankUI mEndlessRankUI;
    public GameObject mCarouselPackageBtn;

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

    public void OpenWndCharacterSelectUI()
    {
        NGUITools.SetActive(mWndCharacterSelectUI, true);
        OpenBg(true);
        UpdateCharacterSelectUI();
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
        int num = CharacterNameTagMgr.CurrentCanExchangeNum;
        NGUITools.SetActive(mCharacterTips, num > 0);
        mCharacterTipsNum.text = num.ToString();
    }

    public void UpdateRankBtnState(bool isShow)
    {
        NGUITools.SetActive(mRankBtn, isShow);
    }

    public void UpdateEndlessRankUI(List<EndlessRankData> rankDataList)
    {
        if (mEndlessRankUI != null)
        {
            mEndlessRankUI.UpdateEndlessRankUI(rankDataList);
        }
    }

    public void DisableCarouselPackageBtn()
    {
        NGUITools.SetActive(mCarouselPackageBtn, false);
    }
}
