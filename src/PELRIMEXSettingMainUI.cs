/*
 * Drives the settings window. Start wires the button clicks once. OpenPELRIMEXSettingMainUI shows
 * the window, subscribes the three switch callbacks, fills the account ID and version labels and
 * hides the character selection UI; ClosePELRIMEXSettingMainUI removes those subscriptions. The
 * bAboutUsShow flag chooses which of the two modules UpdateModulesState shows, and the close
 * button uses it to step back from About Us before really closing. Switch changes flow through the
 * Update*Control callbacks into the audio manager or the player's particle-effect flag.
 */
using UnityEngine;

public class PELRIMEXSettingMainUI : MonoBehaviour
{
	public GameObject mCloseButton;
	public GameObject mAboutUsButton;
	public GameObject mSettingModule;
	public GameObject mDeveloperModule;
	public GameObject mNoticeButton;
	public GameObject mRevertCharacterBtn;
	
	public SwitchControl mBGMControl;
	public SwitchControl mEffectsControl;
	public SwitchControl mSoundControl;
    public UILabel AccountIDInput;
    public UILabel GameVersionLab;
    public GameObject mCDkeyBtn;
	public GameObject mUserMessageUploadBtn;
	
    public UserMessageUI mUserMessageUI;
    public UILabel mTitlelable;
	
	/// <summary>
	/// True while the developer module is shown in place of the settings module; it is reset to
	/// false on each open.
	/// </summary>
	private bool bAboutUsShow = false;
	
	private void Start ()
	{
		// Click handlers are added once here, unlike the switch callbacks, which are added on each
		// open.
		addUIEventListener();
	}
	
	private void addUIEventListener()
	{
		UIEventListener.Get (mCloseButton).onClick += OnClickCloseButton;
		UIEventListener.Get (mAboutUsButton).onClick += OnClickAboutUsButton;
		UIEventListener.Get (mNoticeButton).onClick += OnClickNoticeButton;
        UIEventListener.Get(mCDkeyBtn).onClick += OnClickCDkeyButton;
		UIEventListener.Get (mUserMessageUploadBtn).onClick += OnClickUserMessageButton;
        UIEventListener.Get(mRevertCharacterBtn).onClick += OnClickRevertCharacterBtn;
	}

    private void OnClickRevertCharacterBtn(GameObject go)
    {
        CharacterInfoBackup.Instance.DownloadCharacterBackup();
    }

	private void OnClickUserMessageButton (GameObject go)
	{
		if (mUserMessageUI != null)
			mUserMessageUI.OpenUserMessageUI ();
	}
	
	private void OnClickCloseButton(GameObject go)
	{
		// While About Us is shown, close acts as back: OnClickAboutUsButton toggles the flag so
		// the settings module shows again, and then the title is restored.
		if(bAboutUsShow)
		{
			OnClickAboutUsButton(null);
            mTitlelable.text = "游戏设置";
		}
		else
		{
			ClosePELRIMEXSettingMainUI();
            // Reopens the character selection UI that OpenPELRIMEXSettingMainUI closed.
            WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI();
		}
    }

    private void OnClickAboutUsButton(GameObject go)
	{
		// Toggles rather than sets, so the close button can call this to leave About Us; in that
		// case the title written here is overwritten by the caller.
		bAboutUsShow = !bAboutUsShow;
        mTitlelable.text = "关于我们";
        UpdateModulesState();
    }

    private void OnClickNoticeButton(GameObject go)
    {
        // If About Us is showing, this only steps back to the settings module, so the window stays
        // open when the announcement appears.
        OnClickCloseButton(null);
        ISingleton<AnnouncementManager>.Instance.showAnnouncementWindow();
    }

    private void OnClickCDkeyButton(GameObject go)
    {
        CDKeyRedeemMgr.Instance.Open();
    }
	
	public void OpenPELRIMEXSettingMainUI()
	{
		if (mUserMessageUI != null)
			mUserMessageUI.gameObject.SetActive (false);

		bAboutUsShow = false;
		
		NGUITools.SetActive(gameObject, true);
		
		// Handlers are added on every open and removed only in ClosePELRIMEXSettingMainUI, so two
		// opens without a close make each switch fire twice.
		mBGMControl.mCallbackUpdateSettingData += UpdateBGMControl;
		mEffectsControl.mCallbackUpdateSettingData += UpdateEffectsControl;
		mSoundControl.mCallbackUpdateSettingData += UpdateSoundControl;
		
        // A cached UID is shown at once; otherwise it is requested and onRecvUID fills the label
        // when the reply arrives.
        if (!string.IsNullOrEmpty(GameProfile.SharedInstance.serverUID))
        {
            string inputStr = GameProfile.SharedInstance.serverUID;
            // Splits the UID into groups of six characters, so ABCDEFGHIJKLMNOP becomes ABCDEF
            // GHIJKL MNOP. Insert throws unless the UID has at least 12 characters.
            inputStr = inputStr.Insert(6, " ");
            inputStr = inputStr.Insert(13, " ");
            AccountIDInput.text = inputStr;
        }
        else
        {
            ISingleton<MailMgr>.Instance.ReqUID(PlayerInfoDataMgr.g_Udid, onRecvUID);
        }

		// Both run after the flag reset, so the settings module is visible and the switches match
		// the current audio and effect settings.
		UpdateModulesState();
		UpdateAllState();
		
		//close character selection ui when open setting ui
		//open it again when setting ui closed
		WndCharacterSelectUIMgr.Instance.CloseWndCharacterSelectUI(false);

        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close, false, 1.0f, 1.0f, false);

        GameVersionLab.text = "版本号：" + GlobalConfig.GetVersion();
	}
	
	public void ClosePELRIMEXSettingMainUI()
	{
		NGUITools.SetActive(gameObject, false);
		
		mBGMControl.mCallbackUpdateSettingData -= UpdateBGMControl;
		mEffectsControl.mCallbackUpdateSettingData -= UpdateEffectsControl;
		mSoundControl.mCallbackUpdateSettingData -= UpdateSoundControl;
		
        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close, false, 1.0f, 1.0f, false);
	}
	
	private void UpdateAllState()
	{
		mBGMControl.UpdateButtonUI(AudioManager.SharedInstance.GetSoundBgState());
		mEffectsControl.UpdateButtonUI(GamePlayer.SharedInstance.IsAllowSpawnPlayerParticleEffect);
		mSoundControl.UpdateButtonUI(AudioManager.SharedInstance.GetSoundEffectState());
	}
	
	private void UpdateModulesState()
	{
		if(bAboutUsShow)
		{
			NGUITools.SetActive(mSettingModule, false);
			NGUITools.SetActive(mDeveloperModule, true);
		}
		else
		{
			NGUITools.SetActive(mSettingModule, true);
			NGUITools.SetActive(mDeveloperModule, false);
		}
	}
	
	private void UpdateBGMControl(bool isOpen)
	{
		if(isOpen)
			AudioManager.SharedInstance.SoundBgOn();
		else
			AudioManager.SharedInstance.SoundBgOff();
	}

	private void UpdateEffectsControl(bool isOpen)
	{
		if(isOpen)
			GamePlayer.SharedInstance.IsAllowSpawnPlayerParticleEffect = true;
		else
			GamePlayer.SharedInstance.IsAllowSpawnPlayerParticleEffect = false;
		
		// Persists the profile after the particle-effect flag changes; the BGM and sound handlers
		// do not call Serialize.
		GameProfile.SharedInstance.Serialize();
	}
	
	private void UpdateSoundControl(bool isOpen)
	{
		if(isOpen)
			AudioManager.SharedInstance.SoundEffectOn();
		else
			AudioManager.SharedInstance.SoundEffectOff();
	}

    private void onRecvUID(string serverUID)
    {
        // Uses the same six-character grouping as OpenPELRIMEXSettingMainUI, with the same minimum
        // length of 12.
        string inputStr = serverUID;
        inputStr = inputStr.Insert(6, " ");
        inputStr = inputStr.Insert(13, " ");
        AccountIDInput.text = inputStr;
    } 
}
