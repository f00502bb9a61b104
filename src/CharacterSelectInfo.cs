/*
 * Shows one character's model and its buy, selected or select buttons. Selecting does four things
 * in order: it makes the character the active player character, refreshes the network name tag
 * list, saves the profile and redraws the buttons. Buying goes through RolePurchaseUtil and, on
 * success, runs the same selection.
 */
using UnityEngine;

public class CharacterSelectInfo : MonoBehaviour
{
	[SerializeField]
	private RoleGrid mRoleGrid = null;

	[SerializeField]
	private GameObject mBuy = null;

	[SerializeField]
	private GameObject mSelectObject = null;

	[SerializeField]
	private GameObject mSelected = null;

	[SerializeField]
	private UILabel mCurrentSelectedCharacter = null;

	[SerializeField]
	private GameObject mSelectButton = null;

    [SerializeField]
    private GameObject mBuyButton = null;

    /// <summary>
    /// Set by UpdateCharacterSelectInfo, so the select and buy buttons act on whichever character
    /// was shown last.
    /// </summary>
    private CharacterStats currentCharStats = null;

	void Awake()
	{
		UIEventListener.Get (mSelectButton).onClick += OnClickSelectButton;

        UIEventListener.Get(mBuyButton).onClick += OnClickBuyButton;
	}

    private void OnClickBuyButton(GameObject go)
    {
        System.Action successCallback = OnBuySuccess;
        System.Action failedCallBack = OnBuyFail;
        // Cancel uses the same empty handler as failure, so both leave the panel unchanged.
        System.Action cancelCallback = OnBuyFail;

        RolePurchaseUtil.Instance.unlockCharacter(currentCharStats, successCallback, failedCallBack, cancelCallback);
        
    }
    private void OnBuySuccess()
    {
        OnClickSelectButton(null);
    }
    private void OnBuyFail()
    { }
    private void OnClickSelectButton(GameObject go)
    {
        if (currentCharStats != null)
        {
            // Both unlocked and limited characters can be selected; a locked one is ignored here.
            if (currentCharStats.unlocked||currentCharStats.limited)
            {
                GameProfile.SharedInstance.Player.activePlayerCharacter = currentCharStats.characterId;
                CharacterListNetWork.Instance.UpdateCharacterListWithNameTag();

                GameProfile.SharedInstance.Serialize();
                UpdateCharacterSelectInfo(currentCharStats);
            }
        }
    }

	public void Open()
	{
		NGUITools.SetActive (this.gameObject, true);
	}

	public void CloseUI()
	{
		// Hides all three button groups while keeping the object itself active.
		UpdateButtonState (false, false, false);
	}

	public void Close()
	{
		NGUITools.SetActive (this.gameObject, false);
	}

	public void PlayAnimation(GamePlayer.AnimType aniType)
	{
		this.mRoleGrid.PlayAnimation (aniType, false);
	}

	public void UpdateRoleModel(CharacterStats charStats)
	{
		this.mRoleGrid.UpdataRoleGrid (charStats, 0);
	}

	public void UpdateCharacterSelectInfo(CharacterStats charStats)
	{
        currentCharStats = charStats;

        bool isSelected = GameProfile.SharedInstance.Player.activePlayerCharacter == charStats.characterId;

        // Unlocked and limited characters get the same display: the selected marker if active,
        // otherwise the select button, plus the label with the display name.
        if (charStats.unlocked)
        {
            UpdateButtonState(false, isSelected, !isSelected);
            this.mCurrentSelectedCharacter.text = "当前角色：" + charStats.displayName;
        }
        else if (charStats.limited)
        {
            UpdateButtonState(false, isSelected, !isSelected);
            this.mCurrentSelectedCharacter.text = "当前角色：" + charStats.displayName;
        }
        else
        {
            
            // Locked: only the buy group shows, and the label text is left as it was.
            UpdateButtonState(true, false, false);
        }
	}

	private void UpdateButtonState(bool buy, bool selected, bool selectButton)
	{
		NGUITools.SetActive (this.mBuy, buy);
		NGUITools.SetActive (this.mSelected, selected);
		NGUITools.SetActive (this.mSelectObject, selectButton);
	}
}
