using UnityEngine;

/// <summary>
/// The object that starts the game and holds the state of the current run: mode, distance, pause
/// and the waiting and guide flags the screens read.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController SharedInstance = null;

    public ePlayGameMode mPlayGameMode = ePlayGameMode.ePlayGameMode_Endless;
    public GameMode CurrentGameMode;
    public GameModeSubwayRoad CurrentPlayerAimLocation = GameModeSubwayRoad.Middle;

    public NewStartingTemple mStartingTemple;

    /// <summary>
    /// Seconds played in the current boss fight.
    /// </summary>
    public float mBossPlayTime = 0f;

    private InputController mInputController = new InputController();
    private bool mProjectedShadowsEnabled = false;

    public InputController InputController
    {
        get { return mInputController; }
    }

    public bool IsGameStarted { get; set; }
    public bool IsPaused { get; set; }
    public bool IsWaitLevelStart { get; set; }
    public bool IsWaitBossStart { get; set; }
    public bool IsBossingInEndless { get; set; }
    public bool IsShowLetterInEndless { get; set; }
    public bool IsGuidingTearCard { get; set; }
    public bool IsGuideingAvoidTearCard { get; set; }

    /// <summary>
    /// Distance run in this round.
    /// </summary>
    public float DistanceTraveled { get; set; }

    /// <summary>
    /// Distance counted for the endless distance awards.
    /// </summary>
    public float AwardDistance { get; set; }

    /// <summary>
    /// Time limit of the level being played, 0 for none.
    /// </summary>
    public float LevelLimitedTime { get; set; }

    /// <summary>
    /// Id of the current round, sent with the round's rank data.
    /// </summary>
    public string CurrentRoundID { get; set; }

    /// <summary>
    /// A run is going on (paused or not).
    /// </summary>
    public bool IsRunning
    {
        get { return IsGameStarted; }
    }

    void Awake()
    {
        SharedInstance = this;
        CurrentRoundID = string.Empty;
    }

    /// <summary>
    /// The game's start: the config tables, the save (or a new profile), the server requests the
    /// lobby reads, then the lobby. Without a server every request answers null and the lobby
    /// shows the saved data.
    /// </summary>
    void Start()
    {
        // LoadConfigMgr loads every table on first use; then the save is loaded, or a new profile
        // is made from the config.
        _ = LoadConfigMgr.Instance;
        _ = GameProfile.SharedInstance;

        // The statistics kept by earlier sessions are loaded and reported; the analysis data is
        // deleted once reported, the button counts keep adding up.
        DLStatisticsBtn.Instance.DeserializeDLStatisticsBtnCount();
        DLStatisticsBtn.Instance.ReportedData();
        DataAnalysisStatisticsMgr.Instance.ReadData();
        DataAnalysisStatisticsMgr.Instance.ReportedData();

        PushGiftManager pushGift = ISingleton<PushGiftManager>.Instance;
        pushGift.Deserialize();
        pushGift.DownloadNow();
        ISingleton<DoubleGoldManager>.Instance.DownloadNow();

        CharacterListNetWork characterList = ISingleton<CharacterListNetWork>.Instance;
        characterList.DownloadNow();
        characterList.UpdateCharacterList();
        // The levels of the owned characters go to the server's backup once a start.
        CharacterInfoBackup.Instance.OnFirstLogin();

        WndCharacterSelectUIMgr lobby = WndCharacterSelectUIMgr.Instance;
        CharacterNameTagMgr.UpdateData();
        // The rank button shows once the server's drop config says the drop rank is on.
        lobby.UpdateRankBtnState(false);
        lobby.OpenWndCharacterSelectUI();

        // Creating the controller starts its poll; the first check is made now.
        ISingleton<LimitCharacterController>.Instance.AskServerData();

        EndlessRankNetwork rankNetwork = ISingleton<EndlessRankNetwork>.Instance;
        // Asks for the holiday (ZongZi) config too.
        rankNetwork.ReqDropServerConfig();
        if (GlobalConfig.g_First_Req_Rank_Range_Info)
        {
            rankNetwork.ReqEndlessRankRangeConfig();
        }
    }

    public bool projectedShadowsEnabled()
    {
        return mProjectedShadowsEnabled;
    }

    /// <summary>
    /// Frees the loaded assets nothing uses any more.
    /// </summary>
    public void ClearCache()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Starts a run of the level GameLevelMgr.LevelToPlay as an endless run starts, with the
    /// level's letters; the level-start tip then holds it until a tap.
    /// </summary>
    public void NewStartGame(GameType gameType, bool bNewRound)
    {
        GamePlayer.SharedInstance.mCurrentGameType = gameType;
        OneOnePressStartGame(ePlayGameMode.ePlayGameMode_Fuben);
        // A replay after a declined revive gets the HUD's buttons back.
        IngameUIMgr.Instance.ControlCollider(true);
        IngameUIMgr.Instance.OpenLevelStartTipUI();
    }

    /// <summary>
    /// Starts a run of playGameMode at once (after the prewar screen and the cull transition):
    /// a new round, the track laid from z 0, the player at its start, the HUD open. In endless
    /// runs the letters of a word are offered on the track.
    /// </summary>
    public void OneOnePressStartGame(ePlayGameMode playGameMode)
    {
        mPlayGameMode = playGameMode;
        LetterCollectManager.FillLetterName();
        CurrentRoundID = System.Guid.NewGuid().ToString("N");
        DistanceTraveled = 0f;
        AwardDistance = 0f;
        IsPaused = false;
        IsBossingInEndless = false;
        IsShowLetterInEndless = mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless && !GamePlayer.SharedInstance.mIsPVP;
        ScoreVerify.Instance.Reset();
        MovingBoxMgr.ShareInstance.Reset();
        EndlessDistanceAwardDataMgr.Instance.Reset();
        mInputController.Reset();
        PELRIMEXGameOverAchievementUIMgr.Instance.ResetChangedData();
        PreLoadTrackBuilder.BuildTrack();
        GamePlayer.SharedInstance.StartRun();
        IsGameStarted = true;
        IngameUIMgr ingameUI = IngameUIMgr.Instance;
        ingameUI.ResetData();
        ingameUI.CloseComboMainUI();
        ingameUI.CloseTipsUI();
        ingameUI.ControlCollider(true);
        if (mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss)
        {
            StartBossFight();
            return;
        }
        ingameUI.OpenIngameMainUI(true);
    }

    /// <summary>
    /// Boss mode: the boss runs in from the player's start (its 6 s intro) while the start banner
    /// waits for a tap, which opens the HUD (BossGamingUIMgr.CloseBossStartTips). The boss's and
    /// the runner's damage count in full.
    /// </summary>
    private void StartBossFight()
    {
        mBossPlayTime = 0f;
        BossManager boss = BossManager.Instance;
        boss.StartGame(null, null, GamePlayer.SharedInstance.transform);
        boss.AttackAdd = 1f;
        boss.dHurtCoefficient = 1f;
        BossGamingUIMgr.Instance.OpenBossStartTips();
    }

    /// <summary>
    /// Reads the player's swipes while a run goes on.
    /// </summary>
    void Update()
    {
        if (IsGameStarted && !IsPaused && !GamePlayer.SharedInstance.IsDead)
        {
            mInputController.Update();
            if (mPlayGameMode == ePlayGameMode.ePlayGameMode_Fuben)
            {
                GameLevelMgr.SharedInstance.UpdateLevelRun(Time.deltaTime);
            }
            else if (mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss)
            {
                mBossPlayTime += Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Leaves the run that ended: the track is put away and the lobby opens.
    /// </summary>
    public void BackToLobby()
    {
        IsGameStarted = false;
        IsPaused = false;
        PreLoadTrackBuilder.ClearTrack();
        WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI();
    }

    /// <summary>
    /// Plays again after a run: the track is put away and the prewar screen opens (a new start
    /// costs its energy there); closing it returns to the lobby.
    /// </summary>
    public void OnRestartClickedUI()
    {
        IsGameStarted = false;
        IsPaused = false;
        PreLoadTrackBuilder.ClearTrack();
        WndCharacterSelectUIMgr lobby = WndCharacterSelectUIMgr.Instance;
        lobby.OpenBg(true);
        PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXPrewarPropsMainUI();
        PELRIMEXPrewarPropsMgr.Instance.mPELRIMEXPrewarPropsMainUI.PreWindowCallBack = lobby.OpenWndCharacterSelectUI;
    }

    /// <summary>
    /// The glide panel hands over to the award scene: the run goes on with the award scene's HUD.
    /// </summary>
    public void TriggerPlayAs()
    {
        IsPaused = false;
        mInputController.Reset();
        IngameUIMgr.Instance.OpenAwardSceneUI();
    }

    /// <summary>
    /// The award scene has ended: the run goes on with the usual HUD.
    /// </summary>
    public void TriggerEndPlayAs()
    {
        IsPaused = false;
        mInputController.Reset();
        IngameUIMgr.Instance.FadeOutTipTrack();
        IngameUIMgr.Instance.OpenIngameMainUI(false);
    }
}
