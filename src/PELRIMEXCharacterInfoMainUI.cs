/*
 * Implements the character info window, tracking the shown character as an index into the network
 * character list. That index keeps the "n/total" label, select buttons, right-hand controls, store
 * panel and carousel in step. OpenUpgradeStateUI loads characterList and mMaxPage, which the other
 * methods index, so it must run first. The previous and next buttons move the index and the
 * carousel separately.
 */
using UnityEngine;
using System.Collections.Generic;
using Mole;

public class PELRIMEXCharacterInfoMainUI : UIBase
{
    private const int offSetPropertyX = 90;
    private const int offSetSingPropertyX = 145;

    [SerializeField]
    private NewCharacterStore mCharacterStore;
    [SerializeField]
    private CharacterListPanel mCharacterListPanel;
    [SerializeField]
    private UILabel mCharacterNumLabel;

    public GameObject mCloseBtn;
    public GameObject mPreRoleBtn;
    public GameObject mNextRoleBtn;
    public GameObject mSelectedBtn;
    public GameObject mUnSelectedBtn;
    public GameObject mRightBtnControl;
    public GameObject mSelectBg;

    /// <summary>
    /// Index into characterList of the shown character; mMaxPage is the list's count.
    /// </summary>
    private int mCurrentPage = 0;
    private int mMaxPage = 0;
    private int mShowIndex = 0;

    private List<CharacterStats> characterList;

    private void Awake()
    {
        // Only these four buttons get handlers here; mSelectedBtn has none.
        UIEventListener.Get(mCloseBtn).onClick += OnClickCloseBtn;
        UIEventListener.Get(mPreRoleBtn).onClick += OnClickPreRoleBtn;
        UIEventListener.Get(mNextRoleBtn).onClick += OnClickNextRoleBtn;
        UIEventListener.Get(mUnSelectedBtn).onClick += OnClickUnSelectedBtn;
    }

    private void OnClickCloseBtn(GameObject go)
    {
        CloseUpgradeStateUI();

        // In PVP, exit scores are reported and the shop's back callback is set to open the PK
        // page; otherwise the window is simply closed.
        if (GamePlayer.SharedInstance.mIsPVP)
        {
            ISingleton<PVPLogic>.Instance.OnExitGame(LevelResultMainUI.Instance.toatalScore,LevelResultMainUI.Instance.totalCoinCount);
            PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = PkPage.Instance.Open;
        }
        else 
        {
			CharacterStats stat = GameProfile.SharedInstance.GetActiveCharacter();
			
            CloseWindow();
        }

        // Destroying the iTween component stops any tween still running on the right button group.
        iTween tween = mRightBtnControl.GetComponent<iTween>();

        if (tween != null)
        {
            Destroy(tween);
        }
    }

    private void OnClickPreRoleBtn(GameObject go)
    {
        mCurrentPage = GetCurrentPage(false);
        mCharacterListPanel.PrePage();
    }
    
    private void OnClickNextRoleBtn(GameObject go)
    {
        mCurrentPage = GetCurrentPage(true);
        mCharacterListPanel.NextPage();
    }

    /// <summary>
    /// Wraps at both ends and recurses past characters that are locked, not limited and not shown.
    /// Example with 5: next from 4 gives 0, and previous from 0 gives 4.
    /// </summary>
    int GetCurrentPage(bool isNext)
    {
        if (isNext)
        {
            mCurrentPage++;
            mCurrentPage = mCurrentPage >= mMaxPage ? 0 : mCurrentPage;
        }
        else
        {
            mCurrentPage--;
            mCurrentPage = mCurrentPage < 0 ? mMaxPage - 1 : mCurrentPage;
        }

        if (!characterList[mCurrentPage].unlocked && !characterList[mCurrentPage].limited && !characterList[mCurrentPage].mIsShow)
        {
            return GetCurrentPage(isNext);
        }

        return mCurrentPage;
    }

    public void UpdateToActiveCharacter()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        CharacterStats activeCharStats = GameProfile.SharedInstance.GetActiveCharacter();
        mCurrentPage = characterList.IndexOf(activeCharStats);
        // && binds tighter than ||, so the controls show if the character is unlocked, or if it is
        // limited and the current theme is owned.
        NGUITools.SetActive(mRightBtnControl, (characterList[mCurrentPage].unlocked || characterList[mCurrentPage].limited && CharacterThemeData.Instance.hasCurrentTheme(CharacterThemeData.Instance.currentThemeId)));
        setSelected(true);
        mCharacterStore.OpenCharacterStore();
        mCharacterStore.UpdataCharacterStore(activeCharStats);
        mCharacterListPanel.ResetList();
        mCharacterListPanel.UpdatePositionBySortedGrid(activeCharStats.characterId);
        // The label is 1-based: index 2 of 5 shows "3/5".
        mCharacterNumLabel.text = (characterList.IndexOf(activeCharStats) + 1) + "/" + mMaxPage;
    }

    public void OpenUpgradeStateUI(CharacterStats charState, bool updateCharacterListPanel=true, bool bCheckInited=false)
    {
        if (!gameObject.activeSelf)
        {
            NGUITools.SetActive(gameObject, true);
        }

        // The network list is held by reference, and mMaxPage is its count at open time.
        characterList = ISingleton<CharacterListNetWork>.Instance.Characters;
        mMaxPage = characterList.Count;

        mCharacterNumLabel.text = (characterList.IndexOf(charState) + 1) + "/" + mMaxPage;
        mCurrentPage = characterList.IndexOf(charState);
        NGUITools.SetActive(mRightBtnControl, (characterList[mCurrentPage].unlocked || characterList[mCurrentPage].limited));
        setSelected(GameProfile.SharedInstance.GetActiveCharacter().characterId == charState.characterId);
        mCharacterStore.OpenCharacterStore();
        mCharacterStore.UpdataCharacterStore(charState, bCheckInited);

        // UpdateCharacterStoreInfo passes false here, so a change started by the carousel does not
        // reset it.
        if (updateCharacterListPanel)
        {
            mCharacterListPanel.ResetList();
            mCharacterListPanel.UpdatePositionBySortedGrid(charState.characterId);
        }

        mCharacterNumLabel.text = (characterList.IndexOf(charState) + 1) + "/" + mMaxPage;

        WndCharacterSelectUIMgr.Instance.CloseWndCharacterSelectUI(false);
        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close);
    }

    public void UpdateCurrentPageData()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        // UpdataCharLockState shows the right controls unconditionally, and the next line then
        // sets the final state.
        UpdataCharLockState(characterList[mCurrentPage]);
        NGUITools.SetActive(mRightBtnControl, (characterList[mCurrentPage].unlocked || characterList[mCurrentPage].limited));
        setSelected(characterList[mCurrentPage].characterId == GameProfile.SharedInstance.Player.activePlayerCharacter);
    }

    /// <summary>
    /// Refreshes the selection and lock panels, then rewrites the carousel ids and recentres it on
    /// this character.
    /// </summary>
    public void UpdataCharLockState(CharacterStats charState)
    {
        NGUITools.SetActive(mRightBtnControl, true);
        setSelected(charState.characterId == GameProfile.SharedInstance.Player.activePlayerCharacter);
        mCharacterStore.UpdataCharLockState(charState);

        mCharacterListPanel.ResetList();
        mCharacterListPanel.UpdatePositionBySortedGrid(charState.characterId);
    }

    public void CloseUpgradeStateUI()
    {
        NGUITools.SetActive(gameObject, false);

        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close);

        LevelRecommend.g_Is_Shake_UpgradeBtn = false;
    }

    /// <summary>
    /// Exactly one of the two select buttons is shown, and it matches the background.
    /// </summary>
    void setSelected(bool bSelected)
    {
        mSelectBg.SetActive(bSelected);

        if (bSelected)
        {
                NGUITools.SetActive(mSelectedBtn, true);
                NGUITools.SetActive(mUnSelectedBtn, false);
        }
        else
        {
                NGUITools.SetActive(mSelectedBtn, false);
                NGUITools.SetActive(mUnSelectedBtn, true);
        }
    }

    private void OnClickUnSelectedBtn(GameObject go)
    {
        PlayerStats player = GameProfile.SharedInstance.Player;

        if (characterList == null)
        {
            return;
        }

        CharacterStats charStat = characterList[mCurrentPage];

        if (charStat != null)
        {
            // Only unlocked or limited characters can become active, and the profile is saved
            // straight away.
            if (charStat.unlocked || charStat.limited)
            {
                player.activePlayerCharacter = charStat.characterId;
                GameProfile.SharedInstance.Serialize();
                setSelected(true);
            }
        }
    }
}
