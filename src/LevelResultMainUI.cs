/*
 * Shows the end-of-run result panel for endless and PVP runs. OpenResultUI calls
 * UpdateLevelResultUI once per showing; it applies coin and score bonuses held in hundredths of a
 * percent (10000 means 100%), credits coins and diamonds, saves the profile and starts the
 * count-up in Update. For endless non-PVP runs it verifies the score, submits it to
 * EndlessRankNetwork and a second later requests the player's rank, which arrives through onTop50
 * or onLocalCaculateRank and feeds rankUPPanel. The total score lives in DataLock under a fixed
 * key, and the static Instance is set in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelResultMainUI: MonoBehaviour {
    public GameObject BackBtn;
    public GameObject ShareBtn;
    public RankUPUI rankUPPanel;
    public UILabel PercentLab;
    public UILabel CoinCountLab;
    public UILabel CoinAddLabel;
    public UILabel ScoreAddLabel;
    public UISprite DoubleCoinSprite;
    /// <summary>
    /// Coins after the bonus, set in UpdateLevelResultUI and read by TweenNumber and the back
    /// button.
    /// </summary>
    public int totalCoinCount;
    /// <summary>
    /// Value shown in PercentLab, from GetRankPercent including its random offset.
    /// </summary>
    public float RankPercent;

    private static LevelResultMainUI instance;

     /// <summary>
     /// Value currently displayed by the count-up in Update.
     /// </summary>
     int scoreCountdown;
    /// <summary>
    /// True while Update is counting up; set only after the totals are computed.
    /// </summary>
    bool bIsGetFinalResult = false;
    bool bIsRankEnd = false;
    /// <summary>
    /// Per-frame count-up step.
    /// </summary>
    int nScoreAddNum;

	public UILabel totalScoreLabel;
	public UILabel travelDistanceLabel;
	public UILabel comboCountLabel;
	public UILabel boxCountLabel;
    public UILabel beatDownCountLabel;
    public UILabel answerCorrectCountLabel;
    /// <summary>
    /// Every read and write goes through DataLock under the key LevelResultTotalScore, including
    /// each Update frame during the count-up.
    /// </summary>
    public int toatalScore
    {
        get { return DataLock.Instance.getSimpleData("LevelResultTotalScore"); }
        set { DataLock.Instance.setSimpleData("LevelResultTotalScore", value); }
    }
    void Awake()
    {
        // Instance is set here and not cleared elsewhere in this class.
        instance = this;
    }
    public static LevelResultMainUI Instance
    {
        get { return instance; }
    }

    void Start()
    {

        UIEventListener.Get(BackBtn).onClick += OnClickBackBtn;
        UIEventListener.Get(ShareBtn).onClick += OnClickShareBtn;
    }

    /// <summary>
    /// Counts the score up over about 20 frames, one twentieth of the total (at least 1) per frame.
    /// The label is clamped to the exact total on the last step, and that step also switches the
    /// rolling sound to the end sound.
    /// </summary>
    void Update()
    {
        if (bIsGetFinalResult)
        {
            // The <= check runs one more frame after reaching the total exactly: total 100 with
            // step 5 shows 100 on frame 20, and frame 21 clamps 105 to 100 and plays the end
            // sound. With total 0 and step 1 the first frame clamps and stops.
            if (scoreCountdown <= toatalScore)
            {
                scoreCountdown += nScoreAddNum ;
                if (scoreCountdown > toatalScore)
                {
                    scoreCountdown = toatalScore;
                    bIsGetFinalResult = false;
                    AudioManager.SharedInstance.StopGameEffectsMusic(AudioManager.Sound_List.RollScoreA);
                    AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.RollScoreEnd, false, 1, 1);
                }

                totalScoreLabel.text = "" + scoreCountdown;
            }
        }
    }

    /// <summary>
    /// The early return means the payout in UpdateLevelResultUI happens once per showing; the
    /// resets before it clear the previous run's count-up state.
    /// </summary>
    public void OpenResultUI()
    {
        if (gameObject.activeSelf)
        {
            //END game alread show panel
            return;
        }
        gameObject.SetActive(true);

        // Share button is hidden for operator builds or when closeShare is set.
        if (SkyNet.IsOperatorVersion() || GlobalConfig.closeShare)
        {
            NGUITools.SetActive(ShareBtn, false);
        }
        else
        {
            NGUITools.SetActive(ShareBtn,true);
        }

        toatalScore = 0;



        scoreCountdown = 0;
        bIsGetFinalResult = false;
        UpdateLevelResultUI();
        // Runs after UpdateLevelResultUI, which has already written the bonused score and coins
        // into GamePlayer.
        GamePlayer.SharedInstance.AddNameBrandNum();
        GamePlayer.SharedInstance.UpdataGameActiveData();
        GamePlayer.SharedInstance.UpdataDayTaskData();
        GamePlayer.SharedInstance.UpdataGameType();
        GameProfile.SharedInstance.Serialize();

        if (GamePlayer.SharedInstance.mIsPVP)
        {
            ISingleton<PVPLogic>.Instance.OnEndGameUIShow();
        }

        // PushGiftEnd is passed as the completion callback of the endless-end push action.
        ISingleton<PushGiftManager>.Instance.ExcutePushActionByActionId(Push_Action.Push_Action_Endless_End, PushGiftEnd);
    }

    /// <summary>
    /// Shows the entity-lottery tip only when that function is open and its guide condition is met.
    /// </summary>
    private void PushGiftEnd()
    {
            LevelOpenActionData levelOpenData = PELRIMEXLevelOpenActionDataMgr.Instance.GetOpenFuctionValue(eFuctionAction.eFuctionAction_EntityLottery);
            if (levelOpenData.isOpen == false)
            {
                return;
            }

            bool isShowEntitylotty = PELRIMEXLevelOpenActionDataMgr.Instance.IsMeetTipLottery(eGuideCircleState.eGuideCircleState_OneEnitiyLottery);

            if (isShowEntitylotty)
            {
                PELRIMEXGuideCommonDilalogMgr.Instance.OpenPELRIMEXEntityTipUI();
            }
    }

    /// <summary>
    /// Finds the band in config entry 4 whose exclusive min/max range holds the score and returns
    /// its rate plus a random offset between -3.99 and 3.99. Mismatched rate and min arrays, a
    /// missing entry, or a score in no band (including one equal to a bound) give 95 plus the
    /// offset. Example: band 0–1000 with rate 40 and score 500 gives about 36.01 to 43.99.
    /// </summary>
    float GetRankPercent()
    {
        int score = GamePlayer.SharedInstance.Score;
        Dictionary<int, TrackDistanceRateConfigData> dic = LoadConfigMgr.Instance.mDicTrackDistanceRateConfigData;
        TrackDistanceRateConfigData config = null;
        float fresultPercent = 0.0f;
        if (dic.TryGetValue(4, out config))
        {
            int ndistLenNumber = config.nRate.Length;
            int nMinLenNumber = config.nMinDistanceStage.Length;
            if (ndistLenNumber != nMinLenNumber)
            {
                Debug.LogError("配置出错！！！");
                return 95 + Random.Range(-3.99f, 3.99f);
            }
            for (int i = 0; i < ndistLenNumber; i++)
            {
                if (score > config.nMinDistanceStage[i] && score < config.nMaxDistanceStage[i])
                {
                    fresultPercent = config.nRate[i];
                    return fresultPercent + Random.Range(-3.99f, 3.99f);
                }
            }
            return 95 + Random.Range(-3.99f, 3.99f); ;
        }
        else
        {
            Debug.LogError("配置出错！！！");
            return 95 + Random.Range(-3.99f, 3.99f);
        }


    }

    void UpdateLevelResultUI()
    {
        RankPercent = GetRankPercent();

        totalCoinCount = GamePlayer.SharedInstance.CoinCountTotal;

        PercentLab.text = "超过全宇宙" + string.Format("{0:f}", RankPercent) + "%的玩家";

        int addCoinPercent = AddCointPrecent();

        // 1500 shows +15% (integer division drops fractions, so 1550 shows 15%) and multiplies
        // coins by 11500/10000, e.g. 200 coins become 230.
        CoinAddLabel.text = "+" + addCoinPercent / 100 + "%";

        totalCoinCount = totalCoinCount * (10000 + addCoinPercent) / (10000);

        // cal totalScoreWork
        int addScorePercent = AddScorePercent();
        // Reads GamePlayer.Score before it is overwritten with this result further down; running
        // this again afterwards would apply the bonus a second time.
        toatalScore = GetTotalScore(addScorePercent);
        ScoreAddLabel.text = "+" + addScorePercent / 100 + "%";


        // Verification data is recorded before ScoreVerify.Verify is called below.
        ScoreVerify.Instance.AddVeriftData(eVerifyEnum.eVerifyEnum_Distance, GameController.SharedInstance.DistanceTraveled);
        ScoreVerify.Instance.AddVeriftData(eVerifyEnum.eVerifyEnum_ScoreAddition, addScorePercent);

        PlayerStats player = GameProfile.SharedInstance.Player;

        // Coins are credited under different statistics codes for normal and PVP runs; only
        // non-PVP runs send the EndlessResult record, with GamePlayer.Score still holding the
        // unbonused value.
        if(player != null)
        {
            if (GamePlayer.SharedInstance.mIsPVP == false)
            {
                player.AddGameMoney(eItemType.ItemType_Coin, totalCoinCount, ((int)(eStatisticsSDK.eStatisticsSDK_EndlessCollectModeCoin)).ToString());
                HashtableHelp param = new HashtableHelp();
                param.Add("method", "EndlessResult");
                param.Add("appkey", GameProfile.appkey);
                param.Add("Score", GamePlayer.SharedInstance.Score);
                DsTrack.mutableFlowNew(param);
            }
            else
            {
                //多人剧情直接入账
                player.AddGameMoney(eItemType.ItemType_Coin, totalCoinCount, ((int)(eStatisticsSDK.eStatisticsSDK_EndlessComparisonModeCoin)).ToString());
            }
        }
  
        
        GameProfile.SharedInstance.Serialize();

        bIsGetFinalResult = true;
        // Step is a twentieth of the total, at least 1: 4500 counts 225 per frame, 10 counts 1.
        nScoreAddNum = Mathf.Max(toatalScore / 20, 1);
        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.RollScoreA, true, 1, 1);

        comboCountLabel.text = "Combo [FEEF00]" + GamePlayer.SharedInstance.MaxComboCount + "[-]";
        travelDistanceLabel.text = "行进距离 [FEEF00]" + Mathf.FloorToInt(GameController.SharedInstance.DistanceTraveled) + "[-]";

        CoinCountLab.text = "获得金币 [FEEF00]" + totalCoinCount + "[-]";
        boxCountLabel.text = "神秘宝箱 [FEEF00]" + MovingBoxMgr.ShareInstance.CatchCount + "[-]";

        beatDownCountLabel.text = "击败对手 [FEEF00]" + GamePlayer.SharedInstance.TearDownCount + "[-]";

        answerCorrectCountLabel.text = "答题成功 [FEEF00]" + GamePlayer.SharedInstance.QuizRightAnswerCount + "[-]";


        // Writes the bonused values back so UpdateRunResult and later readers such as the PVP exit
        // see final totals.
        GamePlayer.SharedInstance.Score = toatalScore;
        GamePlayer.SharedInstance.CoinCountTotal = totalCoinCount;
        GameProfile.SharedInstance.Player.UpdateRunResult(toatalScore, totalCoinCount);
        

        // Diamonds collected in the run are credited in full, with no bonus, in every mode.
        int AddGem = GamePlayer.SharedInstance.GemCountTotal;
        GameProfile.SharedInstance.Player.AddGameMoney(eItemType.ItemType_Diamond, AddGem);
        // A failed verification leaves the best score unchanged and shows a dialog, but the score
        // is still submitted with the verification detail.
        if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless && GamePlayer.SharedInstance.mIsPVP == false)
        {
            bool verifyResult = ScoreVerify.Instance.Verify(toatalScore);
            if (verifyResult)
            {
                // Best score and its character are replaced only on a strict improvement.
                if (toatalScore > GameProfile.SharedInstance.Player.endlessBestScore)
                {
                    CharacterStats character = GameProfile.SharedInstance.GetActiveCharacter();
                    if (character != null)
                    {
                        GameProfile.SharedInstance.EndlessHighestCharId = character.characterId;
                    }
                    GameProfile.SharedInstance.Player.endlessBestScore = toatalScore;
                }
            }
            else
            {
                CommonDialogMgr.Instance.OkUI("您的数据异常，本局得分无效！");
            }
            string strVerifyDetail = ScoreVerify.Instance.GetDetailString();

            CharacterStats activeCharacter = GameProfile.SharedInstance.GetActiveCharacter();
            // Default character id sent when no character is active.
            string strCharacterId = "1001";
            if (activeCharacter != null)
            {
                strCharacterId = activeCharacter.characterId.ToString();
            }

            ISingleton<EndlessRankNetwork>.Instance.UpdateEndlessRankData(toatalScore, strCharacterId, strVerifyDetail);
            ISingleton<EndlessRankNetwork>.Instance.UpdateDropRankData();
            // The rank request is delayed by a coroutine after the score is submitted.
            StartCoroutine(WaitforCaclulateRank());
        }



        // The badge is hidden first and shown only for endless runs in double-gold state with
        // coins earned. Extra coins are floor(total × (openRate − 1)), e.g. 230 coins at rate 2
        // adds 230; totalCoinCount stays unchanged, so the saved run result and back button use
        // the figure before doubling.
        if (DoubleCoinSprite != null)
        {
            DoubleCoinSprite.gameObject.SetActive(false);
            if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless && ISingleton<DoubleGoldManager>.Instance.IsDoubleGoldState() && totalCoinCount > 0)
            {
                float bonusPer = ISingleton<DoubleGoldManager>.Instance.openRate - 1;
                int bonus = Mathf.FloorToInt(totalCoinCount * bonusPer);
                player.AddGameMoney(eItemType.ItemType_Coin, bonus, ((int)(eStatisticsSDK.eStatisticsSDK_EndlessCollectModeCoin)).ToString());
                if (DoubleCoinSprite != null)
                {
                    DoubleCoinSprite.gameObject.SetActive(true);
                    UILabel[] _lables = DoubleCoinSprite.gameObject.GetComponentsInChildren<UILabel>();
                    if (_lables != null && _lables.Length >= 1)
                    {
                        float _newrate = ISingleton<DoubleGoldManager>.Instance.openRate;
                        _lables[0].text = _newrate.ToString() + "倍";
                    }


                    //播动画
                    DoubleCoinSprite.gameObject.transform.localScale = new Vector3(-4, -4, -4);
                    // From a negative scale the 0.5 s tween flips and grows the badge to normal
                    // size; when it ends, TweenNumber is called by name on this object.
                    TweenScale ts = TweenScale.Begin(DoubleCoinSprite.gameObject, 0.5f, Vector3.one);
                    ts.eventReceiver = gameObject;
                    ts.callWhenFinished = "TweenNumber";
                }
            }
        }

    }

    /// <summary>
    /// Animates the coin label from totalCoinCount to totalCoinCount × openRate over one second.
    /// iTween calls onUpdate and onAnimComplete by name, so renaming them breaks the animation;
    /// only the label changes, the coins were already credited.
    /// </summary>
    public void TweenNumber()
    {
        float original = totalCoinCount;
        float rate =  ISingleton<DoubleGoldManager>.Instance.openRate;
        float realvalue = totalCoinCount * rate;
        iTween.ValueTo(this.gameObject, iTween.Hash("from", original, "to", realvalue, "onupdate", "onUpdate", "oncomplete", "onAnimComplete", "time", 1f));
    }

    void onUpdate(float step)
    {
        CoinCountLab.text = "获得金币 [FEEF00]" + Mathf.FloorToInt(step) + "[-]";

    }
    void onAnimComplete()
    {

    }

    /// <summary>
    /// Waits one second, then asks for the player's rank; the answer arrives through onTop50 or
    /// onLocalCaculateRank.
    /// </summary>
    IEnumerator WaitforCaclulateRank()
    {
        yield return new WaitForSeconds(1.0f);
         ISingleton<EndlessRankNetwork>.Instance.ReqMyEndlessRank(onTop50, onLocalCaculateRank);
    }

    /// <summary>
    /// A stored rank of 0 is replaced by a random 10000–19999 for display. If the server rank is
    /// better it is stored: stored 120 and new 45 give rankUp 75 and save 45. The marker percent
    /// uses curRank - rankUp, the rank after any improvement, and the panel is hidden when no range
    /// data exists.
    /// </summary>
    void onTop50(int rankTop50)
    {
        //返回前50名排行榜名次
        RankRangeData _rankRangeData = GameProfile.SharedInstance.Player.mGameLeveMgr.GetRankRangeData();
        int curRank = GameProfile.SharedInstance.MyEndlessRank;
        if (curRank == 0)
        {
            curRank = Random.Range(10000, 20000);
        }
        

        int rankUp = 0;
        float curPointPercent = 0.58f;
        if (curRank > rankTop50)
        {
            rankUp = curRank - rankTop50;
            GameProfile.SharedInstance.MyEndlessRank = rankTop50;
            
        }
        if (_rankRangeData != null)
        {
            curPointPercent = _rankRangeData.GetCurPercent(curRank - rankUp);
            rankUPPanel.UpdateRankUPPanel(curRank, rankUp, curPointPercent);
        }
        else
        {
            rankUPPanel.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Ranks from local range data: with no stored rank it starts from TotalPeopleCount, or a
    /// random 10000–19999 when the data is not filled. The rank for finalScore is stored only if
    /// better, and the marker percent uses whichever rank applies. Without filled data the panel is
    /// hidden.
    /// </summary>
    void onLocalCaculateRank(int finalScore)
    {
        RankRangeData _rankRangeData = GameProfile.SharedInstance.Player.mGameLeveMgr.GetRankRangeData();
        
        int rankUp = 0;
        int curRank = GameProfile.SharedInstance.MyEndlessRank;
        float curPointPercent = Random.Range(0.2f, 0.5f);
        if (curRank == 0)
        {
            //没有从网络拿到排名 
            if (_rankRangeData != null && _rankRangeData.HasBeenFilled)
            {
                curRank = _rankRangeData.TotalPeopleCount;
                
            }
            else
            {
                curRank = Random.Range(10000, 20000);
            }
        }
        if (_rankRangeData != null && _rankRangeData.HasBeenFilled)
        {
            int newrank = _rankRangeData.CalculateRank(finalScore);

            if (curRank > newrank)
            {
                rankUp = curRank - newrank;
                GameProfile.SharedInstance.MyEndlessRank = newrank;
                curPointPercent = _rankRangeData.GetCurPercent(newrank);
            }
            else
            {
                curPointPercent = _rankRangeData.GetCurPercent(curRank);
            }
            rankUPPanel.UpdateRankUPPanel(curRank, rankUp, curPointPercent);
        }
        else
        {
            rankUPPanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Scales in float by (10000 + bonus)/10000 and truncates, e.g. 2000 with 1500 gives 2300. A
    /// basisScore of 0 means use GamePlayer.Score, so an explicit base of 0 cannot be given.
    /// </summary>
    public static int GetTotalScore(int addScorePercent, int basisScore = 0)
    {
        int totalScore = basisScore == 0 ? GamePlayer.SharedInstance.Score : basisScore;
        totalScore = (int)((float)totalScore * (float)(10000 + addScorePercent) / 10000.0f);
        return totalScore;
    }

    /// <summary>
    /// Uses the current score bonus and GamePlayer.Score, so the result is only the final total
    /// while GamePlayer.Score is still unbonused.
    /// </summary>
    public static int GetTotalScore()
    {
        int addScorePercent = AddScorePercent();
        return GetTotalScore(addScorePercent, 0);
    }

    /// <summary>
    /// Starts from the character's addCoinPercent and adds (spellsFunctionValue − 1) × 10000 for
    /// the double-coin spell when its config exists (value 2 adds 10000, +100%). One coin prop
    /// value × 100 is added; with several active, the last checked (CoinAdd_2, then _1, then _0)
    /// wins instead of summing. Returns 0 if the player is null.
    /// </summary>
    public static int AddCointPrecent()
    {
        CharacterStats CharacterData = GameProfile.SharedInstance.GetActiveCharacter();
        int Percent = CharacterData.addCoinPercent;
        if (CharacterData.IsOwnSpells(CHARACTER_SPELLS_TYPE.SPELLS_DOUBLE_COIN))
        {
            CharacterSpellsData data = null;
            if (LoadConfigMgr.Instance.mDicCharacterSpellsData.TryGetValue(CHARACTER_SPELLS_TYPE.SPELLS_DOUBLE_COIN, out data))
            {
                Percent += (data.spellsFunctionValue - 1) * 10000;
            }
        }

        PlayerStats Player = GameProfile.SharedInstance.Player;
        if (Player == null)
        {
            Debug.LogError("GameProfile.SharedInstance.Player is null");
            return 0;
        }
        int effectValue = 0;
        bool bPrewarPropsState = false;
        Dictionary<PrewarPropEffectType, bool> mPrewarPropsStates = GamePlayer.SharedInstance.bPrewarPropsStates;
        if (mPrewarPropsStates.TryGetValue(PrewarPropEffectType.CoinAdd_0, out bPrewarPropsState) && bPrewarPropsState == true)
        {
            effectValue = Player.mPrewarPropsDataMgr.PrewarPropsEffectValue(PrewarPropEffectType.CoinAdd_0);
        }

        if (mPrewarPropsStates.TryGetValue(PrewarPropEffectType.CoinAdd_1, out bPrewarPropsState) && bPrewarPropsState == true)
        {
            effectValue = Player.mPrewarPropsDataMgr.PrewarPropsEffectValue(PrewarPropEffectType.CoinAdd_1);
        }

        if (mPrewarPropsStates.TryGetValue(PrewarPropEffectType.CoinAdd_2, out bPrewarPropsState) && bPrewarPropsState == true)
        {
            effectValue = Player.mPrewarPropsDataMgr.PrewarPropsEffectValue(PrewarPropEffectType.CoinAdd_2);
        }
        Percent += effectValue * 100;

        return Percent;
    }

    /// <summary>
    /// Character addScorePercent plus one prop value × 100 plus mScorAddition × 100. Each active
    /// prop in the checks overwrites effectValue, so the last active one counts. Example: character
    /// 500, prop 10 and addition 5 give 500 + 1000 + 500 = 2000, shown as +20%.
    /// </summary>
    public static int AddScorePercent()
    {
        CharacterStats CharacterData = GameProfile.SharedInstance.GetActiveCharacter();
        Dictionary<PrewarPropEffectType, bool> mPrewarPropsStates = GamePlayer.SharedInstance.bPrewarPropsStates;
        int Percent = CharacterData.addScorePercent;
        PlayerStats Player = GameProfile.SharedInstance.Player;
        if(Player == null)
        {
            Debug.LogError("GameProfile.SharedInstance.Player is null");
            return 0;
        }
        int effectValue = 0;
        bool bPrewarPropsState;

        if (mPrewarPropsStates.TryGetValue(PrewarPropEffectType.ScoreAdd_0, out bPrewarPropsState) && bPrewarPropsState == true)
        {
            effectValue = Player.mPrewarPropsDataMgr.PrewarPropsEffectValue(PrewarPropEffectType.ScoreAdd_0);
        }

        if (mPrewarPropsStates.TryGetValue(PrewarPropEffectType.ScoreAdd_1, out bPrewarPropsState) && bPrewarPropsState == true)
        {
            effectValue = Player.mPrewarPropsDataMgr.PrewarPropsEffectValue(PrewarPropEffectType.ScoreAdd_1);
        }

        if (mPrewarPropsStates.TryGetValue(PrewarPropEffectType.ScoreAdd_2, out bPrewarPropsState) && bPrewarPropsState == true)
        {
            effectValue = Player.mPrewarPropsDataMgr.PrewarPropsEffectValue(PrewarPropEffectType.ScoreAdd_2);
        }
        if (mPrewarPropsStates.TryGetValue(PrewarPropEffectType.ScoreAdd_0, out bPrewarPropsState) && bPrewarPropsState == true)
        {
            effectValue = Player.mPrewarPropsDataMgr.PrewarPropsEffectValue(PrewarPropEffectType.ScoreAdd_0);
        }

        if (mPrewarPropsStates.TryGetValue(PrewarPropEffectType.Super_ScoreAdd_1, out bPrewarPropsState) && bPrewarPropsState == true)
        {
            effectValue = Player.mPrewarPropsDataMgr.PrewarPropsEffectValue(PrewarPropEffectType.Super_ScoreAdd_1);
        }

        if (mPrewarPropsStates.TryGetValue(PrewarPropEffectType.Super_ScoreAdd_2, out bPrewarPropsState) && bPrewarPropsState == true)
        {
            effectValue = Player.mPrewarPropsDataMgr.PrewarPropsEffectValue(PrewarPropEffectType.Super_ScoreAdd_2);
        }
        Percent += effectValue * 100;

        Percent += GamePlayer.SharedInstance.mScorAddition * 100;
        return Percent;
    }

    /// <summary>
    /// Only hides; the rolling sound is stopped by the back button, not here.
    /// </summary>
    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Stops the count-up sound and hides the panel. PVP reports the bonused score and coins to
    /// PVPLogic and sets the shop's return target to the PK page; otherwise the achievement panel
    /// opens when it reports changes, or its back action runs directly.
    /// </summary>
    void OnClickBackBtn(GameObject go)
    {
        AudioManager.SharedInstance.StopGameEffectsMusic(AudioManager.Sound_List.RollScoreA);
        Close();

        if (GamePlayer.SharedInstance.mIsPVP)
        {
            // pvp模式回掉后先回大厅
            ISingleton<PVPLogic>.Instance.OnExitGame(toatalScore, totalCoinCount);
            PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = PkPage.Instance.Open;
        }
        else
        {
            if (PELRIMEXGameOverAchievementUIMgr.Instance.GetChangedData() > 0)
            {
                PELRIMEXGameOverAchievementUIMgr.Instance.Open(toatalScore,totalCoinCount);
            }
            else
            {
                PELRIMEXGameOverAchievementUIMgr.Instance.OnClickBack(null);
            }
        }

    }

    void OnClickShareBtn(GameObject go)
    {
       // The share manager receives this panel's object.
       ShareManager.Instance.Open(gameObject);
    }

    /// <summary>
    /// Opens the character upgrade window over the shared background and hides this panel, without
    /// setting a return callback.
    /// </summary>
    void OnClickLevelUpCharactorBtn(GameObject go)
    {
        PELRIMEXCharacterInfoMgr.Instance.OpenPELRIMEXUpgradePanelMainUI();
        gameObject.SetActive(false);
        WndCharacterSelectUIMgr.Instance.OpenBg(true);
    }
}
