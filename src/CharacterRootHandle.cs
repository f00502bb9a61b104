/*
 * Drives a two-slot character carousel. Two CharacterSelectInfo pages are created under the move
 * control, and while one is shown the other is prepared for the next character. Prev and next
 * clicks ask UIMoveControl to slide. Its start callback flips the shown slot, steps the wrapped
 * page index and loads the incoming model. Its finish callback closes the outgoing slot, fills in
 * the incoming buttons and plays idle plus the character's sound. A click on the character
 * collider opens the upgrade panel for the current character and links the back callbacks between
 * panels.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterRootHandle : MonoBehaviour
{
	[SerializeField]
	private GameObject mPreRoleBtn = null;

	[SerializeField]
	private GameObject mNextRoleBtn = null;

	[SerializeField]
	private UIMoveControl mUIMoveControl = null;

	/// <summary>
	/// Always exactly two entries: mShowIndex picks the shown slot and (mShowIndex + 1) % 2 picks
	/// the hidden one.
	/// </summary>
	private List<CharacterSelectInfo> mCharacterSelectInfoList  = null;
    /// <summary>
    /// Page order of characters; mCurrentPage indexes into it, so it must be filled by
    /// initCharacterList or OpenCharacterRootUI before any page lookup.
    /// </summary>
    private List<int> characterIdList;

    [SerializeField]
    private GameObject mCharacterCollider = null;

    private int mMaxPage = 0;
    private int mCurrentPage = 0;
    private int mShowIndex = 0;
    /// <summary>
    /// True from move start to move finish; while set, prev and next clicks are ignored so a second
    /// slide cannot begin mid-tween.
    /// </summary>
    private bool bTweening = false;

    void Awake()
    {
        UIEventListener.Get(mPreRoleBtn).onClick += OnClickPreRoleBtn;
        UIEventListener.Get(mNextRoleBtn).onClick += OnClickNextRoleBtn;
        UIEventListener.Get(mCharacterCollider).onClick += OnClickCharacter;

        mUIMoveControl.mCallbackMoveFinshed += new UIMoveControl.MoveFinshed(MoveFinshed);
        mUIMoveControl.mCallbackStartMove += new UIMoveControl.StartMove(StartMove);

        mCharacterSelectInfoList = new List<CharacterSelectInfo>();

        // Creates the two slots and registers their transforms with the move control, which is
        // what slides them.
        for (int i = 0; i < 2; i++)
        {
            GameObject go = NGUITools.AddChild(mUIMoveControl.gameObject, Resources.Load("UI/CharacterSelect/CharacterSelectInfo", typeof(GameObject)) as GameObject);
            var info = go.GetComponent<CharacterSelectInfo>();
            mCharacterSelectInfoList.Add(info);
            mUIMoveControl.mMoveTrans.Add(info.transform);
        }
    }

    private void OnClickCharacter(GameObject go)
    {
        WndCharacterSelectUIMgr.Instance.OpenBg(true);
        PELRIMEXCharacterInfoMgr.Instance.OpenPELRIMEXUpgradePanelMainUI(getCurrentCharacterStas(), 0, true, false);
        // Back callbacks: the shop returns to the upgrade panel, and the upgrade panel returns to
        // the character select window.
        PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = PELRIMEXCharacterInfoMgr.Instance.OpenPELRIMEXUpgradePanelMainUI;
        PELRIMEXCharacterInfoMgr.Instance.mPELRIMEXCharacterInfoMainUI.PreWindowCallBack = WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI;
        ISingleton<PushGiftManager>.Instance.ExcutePushActionByActionId(Push_Action.Push_Action_OpenCharacterSelect, null);
    }

    /// <summary>
    /// Ignores an id already present; otherwise appends it and extends the page count by one.
    /// characterIdList must already exist.
    /// </summary>
    public void AddCharId2TotalList(int charid)
    {
        if (characterIdList.Contains(charid))
        {
            return;
        }
        else
        {
            characterIdList.Add(charid);
            this.mMaxPage++;
            return;
        }
        
    }
    public CharacterStats getCurrentCharacterStas()
    {
        // Throws if the list is empty or mCurrentPage is out of range; the stats come from the
        // profile, not from the list.
        int characterId = characterIdList[mCurrentPage];
        return GameProfile.SharedInstance.GetActiveCharacterForID(characterId);
    }
    public void initCharacterList(System.Collections.Generic.List<CharacterStats> charList)
    {
        characterIdList = new System.Collections.Generic.List<int>();
        foreach (CharacterStats item in charList)
        {
            characterIdList.Add(item.characterId);
        }
    }
    public void OpenCharacterRootUI(CharacterStats charState)
    {
        if (!this.gameObject.activeSelf)
        {
            NGUITools.SetActive(this.gameObject, true);
        }
        // The id list is built once, from the network character list; later opens reuse it, and
        // mMaxPage is re-read from its count each time.
        if (characterIdList == null)
        {
            initCharacterList(ISingleton<CharacterListNetWork>.Instance.Characters);
        }
        this.mMaxPage = characterIdList.Count;
        // If the character is not in the list, mCurrentPage keeps its previous value.
        for (int i = 0; i < characterIdList.Count; i++)
        {
            if (charState.characterId == characterIdList[i])
            {
                this.mCurrentPage = i;
                break;
            }
        }

        this.mCharacterSelectInfoList[this.mShowIndex].Open();
        this.mCharacterSelectInfoList[mShowIndex].UpdateRoleModel(charState);
        this.mCharacterSelectInfoList[mShowIndex].UpdateCharacterSelectInfo(charState);
        this.mCharacterSelectInfoList[mShowIndex].PlayAnimation(GamePlayer.AnimType.kMyIdle);

        // Hides the other slot so only the shown one is visible while no slide is running.
        this.mCharacterSelectInfoList[(mShowIndex + 1) % 2].Close();
        this.bTweening = false;
    }

    void MoveFinshed(int page)
    {
        this.bTweening = false;

        // The slot left behind by the slide is the one at the other index.
        this.mCharacterSelectInfoList[(this.mShowIndex + 1) % 2].Close();

        CharacterStats charStats = getCurrentCharacterStas();
        if (charStats != null)
        {
            this.mCharacterSelectInfoList[this.mShowIndex].UpdateCharacterSelectInfo(charStats);
            this.mCharacterSelectInfoList[this.mShowIndex].PlayAnimation(GamePlayer.AnimType.kMyIdle);

            // The stats' sound number is cast directly to an AudioManager sound entry.
            AudioManager.SharedInstance.PlaySound((AudioManager.Sound_List)(charStats.nSound), false, 1f, 1f,true);
        }
    }

    /// <summary>
    /// Steps mCurrentPage with wrap-around and stores it. With mMaxPage 3, next from 2 gives 3,
    /// which wraps to 0, and previous from 0 gives -1, which wraps to 2.
    /// </summary>
    private int GetCurrentPage(bool isNext)
    {
        if (isNext)
        {
            this.mCurrentPage++;
            this.mCurrentPage = this.mCurrentPage >= this.mMaxPage ? 0 : this.mCurrentPage;
        }
        else
        {
            this.mCurrentPage--;
            this.mCurrentPage = this.mCurrentPage < 0 ? this.mMaxPage - 1 : this.mCurrentPage;
        }

        return this.mCurrentPage;
    }

    void StartMove(int page, bool isNext)
    {

        // Hides the outgoing slot's buttons before the slide.
        this.mCharacterSelectInfoList[this.mShowIndex].CloseUI();

        this.bTweening = true;

        // Toggles between 0 and 1, so the slot that was hidden becomes the target for the incoming
        // character.
        this.mShowIndex = (this.mShowIndex + 1) % 2;
        this.mCurrentPage = GetCurrentPage(isNext);

        this.mCharacterSelectInfoList[this.mShowIndex].Open();
        // Loads the model now so it shows during the slide, but its buttons stay hidden until
        // MoveFinshed fills them in.
        this.mCharacterSelectInfoList[mShowIndex].UpdateRoleModel(getCurrentCharacterStas());

        this.mCharacterSelectInfoList[this.mShowIndex].CloseUI();
    }

    void OnClickPreRoleBtn(GameObject go)
    {
        if (this.bTweening)
        {
            return;
        }

        this.mUIMoveControl.MovePreTrans();
    }

    void OnClickNextRoleBtn(GameObject go)
    {
        if (this.bTweening)
        {
            return;
        }

        this.mUIMoveControl.MoveNextTrans();
    }
}
