/*
 * Provides a lazily loaded dialog singleton that forwards open, update and close requests to the
 * character info window. The first Instance access loads the dialog through UIDialogMgr and caches
 * its component. Each forwarder does nothing when the main UI reference is missing.
 */
using UnityEngine;

public class PELRIMEXCharacterInfoMgr : UIBaseDialog
{
    public PELRIMEXCharacterInfoMainUI mPELRIMEXCharacterInfoMainUI;

    static PELRIMEXCharacterInfoMgr instance;

    public static PELRIMEXCharacterInfoMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_CharacterInfo);
                instance = go.GetComponent<PELRIMEXCharacterInfoMgr>();
            }

            return instance;
        }
    }

    /// <summary>
    /// Acts as a one-shot choice: the parameterless open reads it and then clears it.
    /// </summary>
    public CharacterStats CurrentCharacterStats
    {
        get;
        set;
    }

    public void OpenPELRIMEXUpgradePanelMainUI()
    {
        CharacterStats charState = null;

        if (CurrentCharacterStats == null)
        {
            // With no stored choice, the active character is opened.
            charState = GameProfile.SharedInstance.GetActiveCharacter();
        }
        else
        {
            // The stored character is looked up again by id in the profile, and the stored value
            // is cleared.
            charState = GameProfile.SharedInstance.GetActiveCharacterForID(CurrentCharacterStats.characterId);
            CurrentCharacterStats = null;
        }

        if (mPELRIMEXCharacterInfoMainUI != null && charState != null)
        {
            // Registers this dialog as the current one before opening.
            UIDialogMgr.Instance.mCurrentDialog = instance;

			mPELRIMEXCharacterInfoMainUI.OpenUpgradeStateUI(charState, true);
        }
    }

    public void OpenPELRIMEXUpgradePanelMainUI(CharacterStats charState, int themeId = 0, bool updateCharacterListPanel = true, bool bCheckInited = false)
    {
        if (mPELRIMEXCharacterInfoMainUI != null && charState != null)
        {
            UIDialogMgr.Instance.mCurrentDialog = instance;

			mPELRIMEXCharacterInfoMainUI.OpenUpgradeStateUI(charState, updateCharacterListPanel, bCheckInited);
        }
    }

    public void UpdateToActiveCharacter()
    {
        if (mPELRIMEXCharacterInfoMainUI != null)
        {
            mPELRIMEXCharacterInfoMainUI.UpdateToActiveCharacter();
        }
    }

    public void ClosePELRIMEXUpgradePanelMainUI()
    {
        if (mPELRIMEXCharacterInfoMainUI != null)
        {
            mPELRIMEXCharacterInfoMainUI.CloseUpgradeStateUI();
        }
    }

    public void UpdataCharLockStateUI(CharacterStats charState, int themeId)
    {
        if (mPELRIMEXCharacterInfoMainUI != null)
        {
			mPELRIMEXCharacterInfoMainUI.UpdataCharLockState(charState);
        }
    }

    public void UpdateCurrentPageData()
    {
        // Forwards only while the window is active in the hierarchy, unlike the other forwarders.
        if (mPELRIMEXCharacterInfoMainUI != null && mPELRIMEXCharacterInfoMainUI.gameObject.activeInHierarchy)
        {
            mPELRIMEXCharacterInfoMainUI.UpdateCurrentPageData();
        }
    }

    /// <summary>
    /// Closing the dialog closes the main UI, which also plays the close sound.
    /// </summary>
    public override void CloseDialog()
    {
        ClosePELRIMEXUpgradePanelMainUI();
    }
}
