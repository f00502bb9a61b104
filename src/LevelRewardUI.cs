/*
 * Fills and runs the panel shown after a stage is cleared. OpenLevelRewardUI shows it with a scale
 * tween and builds the award slots from the stage's first-pass prize list or its star-based prize
 * list, plus the coins collected in the run. It grants any double-gold bonus, updates ranks,
 * achievements, task data and the current stage, and saves the profile. It then runs the gift push
 * and function-open prompts. The side buttons hide the panel and open other windows whose
 * PreWindowCallBack is myOpenRewardUI, so it reappears when they close. Continue returns to the
 * world map, and next level spends one energy (bought through SkyNet when there is none) and
 * starts the following stage.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 通关奖励界面
/// </summary>
public class LevelRewardUI : MonoBehaviour
{

    
    public GameObject CharLevelUpBtn;
    public GameObject UpdateSkillBtn;
    public GameObject StarHelpRunBtn;
    public RankUPUI rankUPPanel;
    public GameObject ContinueBtn;
	public GameObject nextLevelBtn;
    public UILabel TipLabel;
    /// <summary>
    /// Award slots, filled from index 0 in prize order. The array must hold at least as many slots
    /// as the prize list, plus one more when run coins are shown in a slot of their own.
    /// </summary>
    public ChooseLevelCommItem[] mAwardItemLst;
    public Transform mItemRoot;
    public UISprite mBg;
    private float mTotleWidth;
 
    private int[][] itemPos = new int[][] { new int[4], new int[] { -50, 50, 0 }, new int[] { -80, 0, 80, 0 }, new int[] { -40, -120, 40, 120 } };

    /// <summary>
    /// Rank on this stage read just before UpdateMyRankData stores the new score, so
    /// onCaculateLacolRank can measure the rise. It starts at 10000 until the first stage result
    /// sets it.
    /// </summary>
    private int mOrigRank = 10000;//通关前排名

    public FingerTip mFingerTip;
    void Start()
    {
        // Handlers are added in Start, which runs once per component, so reopening the panel by
        // SetActive does not add them again.
        UIEventListener.Get(ContinueBtn).onClick += OnClickContinueBtn;
        UIEventListener.Get(nextLevelBtn).onClick += OnClickNextLevelBtn;
        UIEventListener.Get(CharLevelUpBtn).onClick += OnClickCharLevelUpBtn;
        UIEventListener.Get(UpdateSkillBtn).onClick += OnClickUpdateSkillBtn;
        UIEventListener.Get(StarHelpRunBtn).onClick += OnClickStarHelpRunBtn;

    }

    /// <summary>
    /// Hides this panel and opens the upgrade window, whose back callback reopens this panel. The
    /// shop's back callback is pointed at the upgrade window, so a shop opened from there returns
    /// to it rather than here.
    /// </summary>
    void OnClickCharLevelUpBtn(GameObject go)
    {
        PELRIMEXCharacterInfoMgr.Instance.mPELRIMEXCharacterInfoMainUI.PreWindowCallBack = myOpenRewardUI;
        PELRIMEXCharacterInfoMgr.Instance.OpenPELRIMEXUpgradePanelMainUI();
        PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = PELRIMEXCharacterInfoMgr.Instance.OpenPELRIMEXUpgradePanelMainUI;
        WndCharacterSelectUIMgr.Instance.OpenBg(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Same pattern as OnClickCharLevelUpBtn, with the prewar props window in place of the upgrade
    /// window.
    /// </summary>
    void OnClickUpdateSkillBtn(GameObject go)
    {
        PELRIMEXPrewarPropsMgr.Instance.mPELRIMEXPrewarPropsMainUI.PreWindowCallBack = myOpenRewardUI;
        PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXPropsMainUI();
        PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXPropsMainUI;
        WndCharacterSelectUIMgr.Instance.OpenBg(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the shop on its super gift state with a back callback to this panel. The
    /// character-select background shown behind it is closed again by myOpenRewardUI.
    /// </summary>
    void OnClickStarHelpRunBtn(GameObject go)
    {
        PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = myOpenRewardUI;
        PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_SuperGift);
        WndCharacterSelectUIMgr.Instance.OpenBg(true);
        gameObject.SetActive(false);

    }

    /// <summary>
    /// Back callback for the windows opened above. Only a hidden panel is reactivated and has its
    /// finger tip reopened, so a call while it is visible does not replay them. The background is
    /// closed in both cases.
    /// </summary>
    void myOpenRewardUI()
    {
        if(!gameObject.activeSelf)
        {
            mFingerTip.Open();
            gameObject.SetActive(true);
        }

        WndCharacterSelectUIMgr.Instance.CloseBg();
    }


    /// <summary>
    /// Ends the gift push step. When the lottery function is open and the guide state calls for the
    /// one-entity lottery tip, it opens that tip; otherwise it does nothing.
    /// </summary>
    void PushGiftEnd()
    {
        LevelOpenActionData openLottery = PELRIMEXLevelOpenActionDataMgr.Instance.GetOpenFuctionValue(
            eFuctionAction.eFuctionAction_EntityLottery);

        if (!openLottery.isOpen)
        {
            return;
        }

        bool isShow = PELRIMEXLevelOpenActionDataMgr.Instance.IsMeetTipLottery(
            eGuideCircleState.eGuideCircleState_OneEnitiyLottery);

        if (isShow)
        {
            PELRIMEXGuideCommonDilalogMgr.Instance.OpenPELRIMEXEntityTipUI();
        }
    }


    /// <summary>
    /// Entry point after a win. The reward slots are filled first. Then achievements, rank, task
    /// and game type data are updated and the profile is saved, before the next-level button, the
    /// gift push and the function-open pop-up are handled.
    /// </summary>
    public void OpenLevelRewardUI(int nLevelId, bool bIsFirstPass)
    {
        gameObject.SetActive(true);
        mFingerTip.Open();
        TweenScale tween0 = gameObject.GetComponent<TweenScale>();
        tween0.ResetToBeginning();
        tween0.PlayForward();
        this.UpdateLevelRewardUI(nLevelId, bIsFirstPass);

        //更新成就
        GamePlayer.SharedInstance.AddNameBrandNum();

        PlayerStats player = GameProfile.SharedInstance.Player;
        if (player != null)
        {
            int nStarNum = player.mGameLeveMgr.GetTotleLevelStar();
            player.AddAchieveCount(eAchievementType.eAchievementType_GameLevelStarCount, nStarNum, false);
        }


        ISingleton<EndlessRankNetwork>.Instance.UpdateDropRankData();


        int nScore = GamePlayer.SharedInstance.Score;

        LeveRankInfoNetwork.Instance.UpdateLevelRankData(nScore);   //更新此关卡的完成统计；

        GamePlayer.SharedInstance.UpdataGameActiveData();

        GamePlayer.SharedInstance.UpdataDayTaskData();

        GamePlayer.SharedInstance.UpdataGameType();

        if (!GameProfile.SharedInstance.bIsGuideJumpFromBull && GameLevelMgr.SharedInstance.LevelToPlay == 300006)
        {
            GameProfile.SharedInstance.bIsGuideJumpFromBull = true;
        }

        

        GameProfile.SharedInstance.Serialize();

        IsShowNextLevelBtn();

        FubenConfigData fbData = null;
        // When the stage just played has no config entry, neither the gift push nor PushGiftEnd
        // runs.
        if (LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(GameLevelMgr.SharedInstance.LevelToPlay, out fbData))
        {
           
            
            // strFbName must be an integer string here, because int.Parse throws otherwise. Stages
            // whose name is above 5 hand PushGiftEnd to the gift push as its callback, so the
            // lottery tip follows the push; the other stages run PushGiftEnd at once.
            if (int.Parse(fbData.strFbName) > 5)
            {
                ISingleton<PushGiftManager>.Instance.ExcutePushActionByActionId(
                    Push_Action.Push_Action_GameLevel_Win, PushGiftEnd);
            }
            else
            {
                PushGiftEnd();
            }
        }

        // A function-open pop-up is shown for any guide mode except eNone. The character-unlock
        // mode also needs the character with id 1002 to be neither limited nor unlocked and to
        // hold at least its required name brand count.
        FuncOpenPopUI.GuideMode modelMode = PELRIMEXLevelOpenActionDataMgr.Instance.GetSkipGuideMode();
        if (modelMode != FuncOpenPopUI.GuideMode.eNone)
        {
            if (modelMode == FuncOpenPopUI.GuideMode.eDeblockingNv)
            {
                CharacterStats nvChar = GameProfile.SharedInstance.GetActiveCharacterForID(1002);

                if (!nvChar.limited && !nvChar.unlocked && nvChar.ownNameBrandNum >= nvChar.nameBrandNum)
                {
                    WorldMapUIMgr.Instance.OpenFuncOpenUI(modelMode);
                }
            }
            else
            {
                WorldMapUIMgr.Instance.OpenFuncOpenUI(modelMode);
            }
        }
    }

    /// <summary>
    /// Splits the background width into nToltleIndex equal columns centred on mItemRoot and puts
    /// each slot at a column centre. Each slot after the first also gets a drop point on the left
    /// border of its column, 10 units lower. Example: width 600 and 3 slots give columns 200 wide,
    /// centres at -200, 0 and 200, and drop points at -100 and 100. With zero slots the loop does
    /// nothing.
    /// </summary>
    void UpdateItemPos(int nToltleIndex)
    {
        mTotleWidth = mBg.width;
        float mHalfTotleWidth = mTotleWidth / 2;
        float itemWidth = mTotleWidth / nToltleIndex;

        float posX = 0;
        float lastX = 0;
        for (int i = 0; i < nToltleIndex; i++)
        {
            posX = itemWidth * i + itemWidth / 2 - mHalfTotleWidth;
            mAwardItemLst[i].transform.position = mItemRoot.TransformPoint(new Vector3(posX, 0, 0));
            if (i == 0) continue;
            lastX = posX - itemWidth / 2;
            Vector3 newPos = mItemRoot.TransformPoint(new Vector3(lastX, -10, 0));

            mAwardItemLst[i].UpdateDiaoPos(newPos);
        }
    }

    /// <summary>
    /// 更新结算UI
    /// </summary>
    void UpdateLevelRewardUI(int nLevelId, bool bIsFirstPass)
    {
        FubenConfigData fubenData = null;
        // A level id missing from the config dictionary skips everything below with no log; the
        // log at the end covers only a null entry.
        if (LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(nLevelId, out fubenData))
        {
            if (fubenData != null)
            {
                int nCount = 0;    //获取奖励数量

                List<PrizeShowData> prz = null;
                if (bIsFirstPass)  //新通关    通关后直接获取新的关卡奖励
                {
                    prz = PrizeDataMgrMgr.Instance.GetPrizeInfo(fubenData.nFristPassAwardID);
                    TipLabel.text = "首次通关，获得丰厚奖励！";
                }
                else
                {
                    int n_LevelStar = GameLevelMgr.SharedInstance.LevelStar;  //获取新通关关卡的星级
                    int n_Score = GamePlayer.SharedInstance.Score;　　　　　　//获取新通关关卡的得分

                    // Star counts outside 1–3 pick no prize list and leave prz null. That is
                    // logged below and gives zero prize slots.
                    switch (n_LevelStar)  //二次通关按照星级  
                    {
                        case 1:
                            prz = PrizeDataMgrMgr.Instance.GetPrizeInfo(fubenData.nPassAwardID1);
                            break;
                        case 2:
                            prz = PrizeDataMgrMgr.Instance.GetPrizeInfo(fubenData.nPassAwardID2);
                            break;
                        case 3:
                            prz = PrizeDataMgrMgr.Instance.GetPrizeInfo(fubenData.nPassAwardID3);
                            break;
                        default:
                            break;
                    }


                    TipLabel.text = "恭喜！您获得了以下物";
                }

                // A missing list is treated as zero prizes, so only the separate run-coin slot can
                // appear.
                if (prz != null)
                {
                    nCount = prz.Count;
                }
                else
                {
                    Debug.LogError("获取奖励数据失败！！");
                }

                PrizeShowData prData = null;
                int nToltleIndex = 0;
                // Stays 0 unless a coin-type prize took the run's coins. A nonzero value stops the
                // separate coin slot after the loop from showing those coins again.
                int coinNum = 0;
                int coinIndex = nCount;
                // Slot i shows prize i, so nToltleIndex equals nCount when the loop ends.
                for (int i = 0; i < nCount; i++)
                {
                    if (!mAwardItemLst[i].gameObject.activeSelf)
                    {
                        mAwardItemLst[i].gameObject.SetActive(true);
                    }

                    prData = prz[i];
                    int itemCoinNum = 0;
                    string goodName = string.Empty;
                    bool isDropGold = false;
                    //获取名称
                    if (prData.eGoodsType == PrizeGoodsType.PrizeGoods_Item)
                    {
                        ItemData idata = null;
                        // A coin-type prize takes in the coins collected in the run. They are
                        // passed to AddCoinsToScore and shown in the same slot as the prize.
                        // Example: a 100-coin prize with 35 run coins shows 135.
                        if (LoadConfigMgr.Instance.mDicItemData.TryGetValue(prData.nGoodsId, out idata)
                           && idata.nItemType == (int)eItemType.ItemType_Coin)
                        {
                            coinNum = GamePlayer.SharedInstance.CoinCountTotal;
                            itemCoinNum = coinNum;
                            coinIndex = nCount - 1;
                            GamePlayer.SharedInstance.AddCoinsToScore(coinNum);
                            
                            //翻倍
                            if (ISingleton<DoubleGoldManager>.Instance.IsDoubleGoldState())
                            {
                                isDropGold = true;
                                
                            }

                        }
                        goodName = idata.strItemName;
                    }
                    else
                    {
                        goodName = UIDialogMgr.Instance.GetGoodItemNameByTypeAndId(prData.eGoodsType, prData.nGoodsId);
                    }

                    mAwardItemLst[i].SetIconSprite(prData.eGoodsType, prData.nGoodsId, false);
                    mAwardItemLst[i].SetNumber((prData.nGoodsNum + itemCoinNum), goodName);

                    //金币翻倍活动中,发放双倍金币
                    if (isDropGold)
                    {
                        // openRate - 1 is the share granted on top of the amount already shown,
                        // floored to whole coins. Example: with 135 shown, rate 2 grants 135 more
                        // and rate 1.5 grants floor(67.5) = 67.
                        float doubleCoinOffset = ISingleton<DoubleGoldManager>.Instance.openRate - 1;

                        //显示的是双倍的金币  这里先算出来 规避掉四舍五入的浮点问题
                        int doubleCoinNum = Mathf.FloorToInt((prData.nGoodsNum + itemCoinNum) * doubleCoinOffset);
                        GameProfile.SharedInstance.Player.AddGameMoney(eItemType.ItemType_Coin, doubleCoinNum, eStatisticsSDK.eStatisticsSDK_LevelRewardDoubleGold.ToString(), string.Empty);
                        // nToltleIndex equals i at this point, so this marks the current slot.
                        mAwardItemLst[nToltleIndex].SetDoubleCoinState();
                    }

                    nToltleIndex++;
                }

                // When no prize took the run's coins but some were collected, one more slot after
                // the prizes shows them. It uses item 1001's icon and name and gets the same
                // double-gold bonus.
                if (coinNum == 0 && GamePlayer.SharedInstance.CoinCountTotal > 0)
                {
                    if (!mAwardItemLst[nToltleIndex].gameObject.activeSelf)
                    {
                        mAwardItemLst[nToltleIndex].gameObject.SetActive(true);
                    }


                    ItemData idata = null;
                    if ( LoadConfigMgr.Instance.mDicItemData.TryGetValue(1001, out idata))
                    {
                        mAwardItemLst[nToltleIndex].SetIconSprite(PrizeGoodsType.PrizeGoods_Item, 1001, false);
                    }

                    mAwardItemLst[nToltleIndex].SetNumber(GamePlayer.SharedInstance.CoinCountTotal, idata.strItemName);
                    
                    //金币翻倍活动中,发放双倍金币
                    if (ISingleton<DoubleGoldManager>.Instance.IsDoubleGoldState())
                    {
                        float doubleCoinOffset = ISingleton<DoubleGoldManager>.Instance.openRate - 1;

                        //显示的是双倍的金币  这里先算出来 规避掉四舍五入的浮点问题
                        int doubleCoinNum = Mathf.FloorToInt(GamePlayer.SharedInstance.CoinCountTotal * doubleCoinOffset);
                        GameProfile.SharedInstance.Player.AddGameMoney(eItemType.ItemType_Coin, doubleCoinNum, eStatisticsSDK.eStatisticsSDK_LevelRewardDoubleGold.ToString(), string.Empty);
                        mAwardItemLst[nToltleIndex].SetDoubleCoinState();
                    }
                    
                    nToltleIndex++;
                }




                //统计关卡记录
                HashtableHelp tracHt = new HashtableHelp();
                tracHt.Add("method", "OnCalCculateLevelEnd");
                tracHt.Add("appkey", GameProfile.appkey);
                tracHt.Add("LevelId", nLevelId);
                tracHt.Add("LevelPassStat", true);
                tracHt.Add("LevelStars", GameLevelMgr.SharedInstance.LevelStar);
                DsTrack.mutableFlowNew(tracHt);


                // The old rank must be read before UpdateMyRankData stores this score. Otherwise
                // onCaculateLacolRank would compare against a rank read after the new score was
                // stored.
                mOrigRank = GameProfile.SharedInstance.Player.mGameLeveMgr.GetMyLevelRank(nLevelId);
                GameProfile.SharedInstance.Player.mGameLeveMgr.UpdateMyRankData(nLevelId, GamePlayer.SharedInstance.Score
                                                                                , GameLevelMgr.SharedInstance.LevelStar);

                // CurrentLevelID only moves forward, so replaying an earlier stage leaves it
                // unchanged.
                if (GameLevelMgr.SharedInstance.LevelToPlay > GameProfile.SharedInstance.CurrentLevelID)
                {
                    GameProfile.SharedInstance.CurrentLevelID = GameLevelMgr.SharedInstance.LevelToPlay;
                }


                GameLevelMgr.SharedInstance.UpdateLevelState();
                GameProfile.SharedInstance.Serialize();

                // Slots are reused between openings, so slots left over from an earlier, longer
                // reward list are hidden here.
                for (int i = nToltleIndex; i < mAwardItemLst.Length; i++)
                {
                    if (mAwardItemLst[i].gameObject.activeSelf)
                    {
                        mAwardItemLst[i].gameObject.SetActive(false);
                    }
                }


                // Runs after UpdateMyRankData so that the rank it reads is taken after this score
                // was stored.
                onCaculateLacolRank(nLevelId, GamePlayer.SharedInstance.Score);

                UpdateItemPos(nToltleIndex);

                GameProfile.SharedInstance.SerializeGameLeveRank();

            }
            else
            {
                Debug.LogError("Can not find LevelAwardConfigData ! LevelId : " + nLevelId);
            }
        }



    }

 

    /// <summary>
    /// Maps ranks 1–5 to fixed fractions. Any other rank, including zero or a negative one, gets a
    /// new random value between 0.2 and 0.8 from Unity's generator on each call.
    /// </summary>
    public static float getRandomRange(int rank)
    {
        float randomRnage = 0.1f;
        switch (rank)
        {
            case 1:
                randomRnage = 0.99f;
                break;
            case 2:
                randomRnage = 0.98f;
                break;
            case 3:
                randomRnage = 0.988f;
                break;
            case 4:
                randomRnage = 0.968f;
                break;
            case 5:
                randomRnage = 0.95f;
                break;
            default:
                randomRnage = UnityEngine.Random.Range(0.2f, 0.8f);
                break;
        }

        return randomRnage;
    }


    /// <summary>
    /// 计算本关的万中取一
    /// </summary>
    private void onCaculateLacolRank(int nLevelID, int finalScore)
    {
        GameLeveDataMgr levemgr = GameProfile.SharedInstance.Player.mGameLeveMgr;
        LevelRankRangeData rankData = levemgr.GetLevelRankRangeData(nLevelID);
        int curRank = levemgr.GetMyLevelRank(nLevelID);
        float percent = 0.58f;
        int upRank = 0;
        // upRank is the number of places gained, and 0 when the rank stayed the same or dropped.
        // Example: 120 before and 100 now give 20. Without filled range data the panel is hidden
        // and the 0.58 default is never passed on.
        if (curRank < mOrigRank)
        {
            upRank = mOrigRank - curRank;
        }
        if (rankData != null && rankData.HasBeenFilled)
        {
            percent = rankData.GetCurPercent(curRank);
            // The pre-pass rank is passed as the start, so RankUPUI counts from it down to
            // mOrigRank - upRank.
            rankUPPanel.UpdateRankUPPanel(mOrigRank, upRank, percent);
        }
        else
        {
            rankUPPanel.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Points the shop's back callback at the world map background, replacing any callback set by
    /// the side buttons, so a later shop visit returns to the map.
    /// </summary>
    void OnClickContinueBtn(GameObject go)
    {
        gameObject.SetActive(false);
        GameLevelMgr.SharedInstance.UpdateLevelState();
        WorldMapUIMgr.Instance.OpenBackGroundUI();

        PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = WorldMapUIMgr.Instance.OpenBackGroundUI;
    }


    void OnClickNextLevelBtn(GameObject go)
    {


        // With less than one energy, the shortfall 1 - energyCount is bought (1 at zero energy).
        // The level then starts only from the purchase success callback.
        if (GameProfile.SharedInstance.Player.energyCount - 1 < 0)
        {

            // Both handlers are added together and each one removes both. Only one outcome is
            // handled per purchase, and later purchases no longer reach this panel.
            SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetNoamlSuccess;
            SkyNetSDKController.PurchaseFailedEvent += OnSkyNetNomalLeveFailed;

            PlayerStats player = GameProfile.SharedInstance.Player;
            int needBuyCount = 1 - player.energyCount;

            string _itemId = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(eItemType.ItemType_Energy, needBuyCount);

            SkyNet.PurchaseProduct(_itemId);

            return;
        }

        ReadyStartNextGame();

    }


    /// <summary>
    /// Records the bought item through AddSDKSuccessItem before ReadyStartNextGame spends one
    /// energy.
    /// </summary>
    void OnSkyNetNoamlSuccess(string productsId)
    {
        SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetNoamlSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetNomalLeveFailed;

        GameProfile.SharedInstance.Player.AddSDKSuccessItem(productsId);

        ReadyStartNextGame();

    }

    /// <summary>
    /// Only unhooks the handlers; the panel stays open and no level is started.
    /// </summary>
    void OnSkyNetNomalLeveFailed(string productsId)
    {
        SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetNoamlSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetNomalLeveFailed;

    }

    
    /// <summary>
    /// Takes the next stage to be LevelToPlay + 1 and spends one energy with a tracking
    /// description. It then opens the cull panel with two callbacks: StartLeveGame sets the stage
    /// game mode, starts the run and plays the in-game music, and WaitCullPanelSuccess hides this
    /// panel.
    /// </summary>
    void ReadyStartNextGame()
    {

        GameLevelMgr.SharedInstance.LevelToPlay++;
        string desc = DsTrack.GetMoneySDKText(eStatisticsSDK.eStatisticsSDK_UseEnergyNextGame);
        //统计消耗精力值
        GameProfile.SharedInstance.Player.AddGameMoney(eItemType.ItemType_Energy, -1, desc, string.Empty);

        GameLevelMgr.SharedInstance.StartLevel();

        PELRIMEXCullPanelMgr.Instance.OpenPELRIMEXCullPanelUI(StartLeveGame, WaitCullPanelSuccess);

    }

    void WaitCullPanelSuccess()
    {
        CloseLevelRewardUI();
    }


    void StartLeveGame()
    {
        GameController.SharedInstance.mPlayGameMode = ePlayGameMode.ePlayGameMode_Fuben;
        GameController.SharedInstance.CurrentGameMode = GameMode.Subway;
        GameController.SharedInstance.NewStartGame(GameType.GameType_Nomal, true);

        AudioManager.SharedInstance.PlayBackgroundMusic(AudioManager.Sound_List.Bg_InGame, 0.3f, 1.0f);
    }



    /// <summary>
    /// 如果没有下一关  隐藏下一关GO
    /// </summary>
    public void IsShowNextLevelBtn()
    {
        // LevelToPlay must be a key of the config dictionary, because the indexer throws
        // KeyNotFoundException otherwise.
        int currLevelId = GameLevelMgr.SharedInstance.LevelToPlay;
        var tempDic = LoadConfigMgr.Instance.mDicFbConfigData;
        var levelConfig = tempDic[currLevelId];
        var levelCount = tempDic.Count;

        int levelName = -1;
        // Hides the button when the display number reaches the config count, e.g. stage "40" of 40
        // configs, and shows it for the other stages.
        nextLevelBtn.SetActive(!(int.TryParse(levelConfig.strFbName, out levelName)
            && levelName >= levelCount));
    }



    public void CloseLevelRewardUI()
    {
        gameObject.SetActive(false);
    }



}
