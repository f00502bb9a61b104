/*
 * Shows one character's name, voice, role grid and lock/unlock panels. UpdataCharacterStore fills
 * all of them, and bInited lets calls that pass bCheckFirstInited be skipped until one unchecked
 * call has run.
 */
using UnityEngine;
using Mole;

public class NewCharacterStore : MonoBehaviour
{
    public UILabel mCharNameLabel;
    public NewRoleLockItemUI mLockStateUI;
    public RoleUnLockItemUI mUnLockStateUI;
    public RoleGrid mRoleGrid;

    /// <summary>
    /// Stays false until an UpdataCharacterStore call runs without the check.
    /// </summary>
    bool bInited;

    void Awake()
    {
        bInited = false;
    }

    public void OpenCharacterStore()
    {
        NGUITools.SetActive(gameObject, true);
    }

    /// <summary>
    /// Example: a first call with true returns doing nothing, while after any call with false,
    /// later calls with true update normally.
    /// </summary>
    public void UpdataCharacterStore(CharacterStats characterState, bool bCheckFirstInited=false)
    {
        if (bCheckFirstInited && !bInited)
        {
            return;
        }

        bInited = true;

        UpdataCharInfo(characterState);
        UpdataCharLockState(characterState);
    }

    private void UpdataCharInfo(CharacterStats charStats)
    {
        string charName = charStats.displayName;

		// The character's nSound is cast to the sound enum and played.
		AudioManager.SharedInstance.PlaySound((AudioManager.Sound_List)charStats.nSound, false, 1f, 1f, true);
		
        mCharNameLabel.text = charName;

        // The role grid is optional.
        if (mRoleGrid != null)
        {
			mRoleGrid.UpdataRoleGrid(charStats, 0, true, true);
        }
    }

    /// <summary>
    /// Limited characters get the unlocked panel too, matching the select rule in
    /// PELRIMEXCharacterInfoMainUI.
    /// </summary>
    public void UpdataCharLockState(CharacterStats charStats)
    {
        // Each panel is optional and null-checked separately.
        if (charStats.unlocked || charStats.limited)
        {
            if (mLockStateUI != null)
            {
                mLockStateUI.CloseRoleLockItemUI();
            }

            if (mUnLockStateUI != null)
            {
                mUnLockStateUI.OpenRoleUnLockItemUI(charStats);
            }
        }
        else
        {
            if (mLockStateUI != null)
            {
                mLockStateUI.OpenRoleLockItemUI(charStats);
            }

            if (mUnLockStateUI != null)
            {
                mUnLockStateUI.CloseRoleUnLockItemUI();
            }
        }
    }

    public void CloseCharacterStore()
    {
        NGUITools.SetActive(gameObject, false);
    }

    public void UpdateLevelModeGuideBtn(bool isGuide) {
        // mLockStateUI is used without a null check here, so it must be assigned before this is
        // called.
        mLockStateUI.UpdateLevelModeGuideBtn(isGuide);
    }
}
