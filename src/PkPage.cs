using UnityEngine;

/// <summary>
/// The PK (PVP) lobby page: the player's integral, the match's entry and reward, and the button
/// that pays the entry and starts a run against the rival. The first use of Instance loads it;
/// its view also holds PVPPlayUI, so it stays loaded through the run.
/// </summary>
public class PkPage : MonoBehaviour
{
    static PkPage instance;

    public GameObject mPage;
    public UILabel mIntegralLabel;
    public UILabel mCostLabel;
    public UILabel mRewardLabel;
    public GameObject mStartBtn;
    public GameObject mBackBtn;

    /// <summary>
    /// The PVPSceneConfigData row the page's matches are played in.
    /// </summary>
    public int mSceneId = 1;

    public static PkPage Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_PkPanelUI);
                instance = go.GetComponent<PkPage>();
            }
            return instance;
        }
    }

    void Awake()
    {
        UIEventListener.Get(mStartBtn).onClick += OnClickStartBtn;
        UIEventListener.Get(mBackBtn).onClick += OnClickBackBtn;
    }

    PVPSceneConfigData SceneConfig
    {
        get
        {
            PVPSceneConfigData sceneConfig = null;
            LoadConfigMgr.Instance.mDicPVPSceneConfigData.TryGetValue(mSceneId, out sceneConfig);
            return sceneConfig;
        }
    }

    /// <summary>
    /// Also used as a window's back callback.
    /// </summary>
    public void Open()
    {
        NGUITools.SetActive(mPage, true);
        WndCharacterSelectUIMgr.Instance.CloseWndCharacterSelectUI(false);
        WndCharacterSelectUIMgr.Instance.OpenBg(true);
        mIntegralLabel.text = "积分：" + ISingleton<PVPLocalData>.Instance.AccountData.integral;
        PVPSceneConfigData sceneConfig = SceneConfig;
        if (sceneConfig != null)
        {
            ItemData item = PVPLogic.GetSceneItem(sceneConfig);
            mCostLabel.text = "入场：" + sceneConfig.consume_count + (item != null ? item.strItemName : string.Empty);
            mRewardLabel.text = "胜利奖励：" + PVPPlayUI.RewardText(sceneConfig);
        }
    }

    public void Close()
    {
        NGUITools.SetActive(mPage, false);
    }

    /// <summary>
    /// Pays the entry and starts the run through the cull panel. Short of the entry nothing
    /// starts: the shop opens on the entry's currency, and its back returns to this page.
    /// </summary>
    void OnClickStartBtn(GameObject go)
    {
        PVPSceneConfigData sceneConfig = SceneConfig;
        if (sceneConfig == null || !ISingleton<PVPLogic>.Instance.StartMatch(sceneConfig))
        {
            Close();
            PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = Open;
            PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(sceneConfig != null && sceneConfig.type == (int)eItemType.ItemType_Diamond
                ? ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Diamond : ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin);
            return;
        }
        WndCharacterSelectUIMgr.Instance.UpdataCharMoney();
        GameController.SharedInstance.mPlayGameMode = ePlayGameMode.ePlayGameMode_Endless;
        AudioManager.SharedInstance.PlayBackgroundMusic(AudioManager.Sound_List.Bg_InGame);
        PELRIMEXCullPanelMgr.Instance.OpenPELRIMEXCullPanelUI(CullPanelSuccess, WaitCullPanelSuccess);
    }

    void WaitCullPanelSuccess()
    {
        Close();
        WndCharacterSelectUIMgr.Instance.CloseBg();
    }

    void CullPanelSuccess()
    {
        GameController.SharedInstance.OneOnePressStartGame(ePlayGameMode.ePlayGameMode_Endless);
    }

    /// <summary>
    /// Back to the lobby; the PVP match is over.
    /// </summary>
    void OnClickBackBtn(GameObject go)
    {
        Close();
        GamePlayer.SharedInstance.mIsPVP = false;
        WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI();
    }
}
