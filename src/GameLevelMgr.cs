using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level being played (Fuben mode) and its result.
/// </summary>
public class GameLevelMgr
{
    private static GameLevelMgr instance;

    public static GameLevelMgr SharedInstance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameLevelMgr();
            }
            return instance;
        }
    }

    public int LevelToPlay = GlobalConfig.g_FirstLevelId;

    /// <summary>
    /// Stars of the last finished level, set by CalcLevelResult.
    /// </summary>
    public int LevelStar;

    /// <summary>
    /// True when the level config has no level after this one.
    /// </summary>
    public bool IsLastLevel(int nLevelId)
    {
        return !LoadConfigMgr.Instance.mDicFbConfigData.ContainsKey(nLevelId + 1);
    }

    /// <summary>
    /// Where the result of the level being played stands.
    /// </summary>
    public eGameLeveState mLevelState = eGameLeveState.eGameLeveState_NoCalculate;

    /// <summary>
    /// Seconds run in the level being played (unpaused frames).
    /// </summary>
    public float mLevelRunTime;

    /// <summary>
    /// Tasks of the level finished in this run, counted by PlayerStats.UpdateTollgateTaskData.
    /// </summary>
    public int mFinishTaskNum;

    /// <summary>
    /// A letter task is finished when every letter of its word is collected; a time task
    /// (completeCondition seconds) when the level is cleared within that time.
    /// </summary>
    public bool IsTaskFinished(LevelTaskConfigData task)
    {
        if (task.taskType == (int)eMainTaskType.kFBTaskType_GainLetter)
        {
            return LetterCollectManager.IsCompeleted();
        }
        if (task.taskType == (int)eMainTaskType.kFBTaskType_StayTime)
        {
            return mLevelRunTime <= float.Parse(task.completeCondition);
        }
        return false;
    }

    /// <summary>
    /// Stars: one for the clear and one for each finished task, at most three. Grants the prizes
    /// the reward screen shows (the first-pass set, or the set of the stars) and the coins picked
    /// up in the run.
    /// </summary>
    public void CalcLevelResult(bool bIsFirstPass)
    {
        LevelStar = Mathf.Clamp(1 + mFinishTaskNum, 1, 3);
        FubenConfigData config = null;
        if (!LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(LevelToPlay, out config))
        {
            return;
        }
        int prizeId = config.nFristPassAwardID;
        if (!bIsFirstPass)
        {
            prizeId = LevelStar == 1 ? config.nPassAwardID1 : (LevelStar == 2 ? config.nPassAwardID2 : config.nPassAwardID3);
        }
        PlayerStats player = GameProfile.SharedInstance.Player;
        string sdkText = DsTrack.GetMoneySDKText(eStatisticsSDK.eStatisticsSDK_LevelPassAward);
        List<PrizeShowData> prizes = PrizeDataMgrMgr.Instance.GetPrizeInfo(prizeId);
        if (prizes != null)
        {
            foreach (PrizeShowData prize in prizes)
            {
                player.CommonAddAwardItem(prize.eGoodsType, prize.nGoodsId, prize.nGoodsNum, sdkText);
            }
        }
        player.AddGameMoney(eItemType.ItemType_Coin, GamePlayer.SharedInstance.CoinCountTotal, sdkText);
        mLevelState = eGameLeveState.eGameLeveState_WinEnd;
    }

    /// <summary>
    /// Levels up to GameProfile.CurrentLevelID (the last one cleared) are no longer first passes.
    /// </summary>
    public void UpdateLevelState()
    {
        int currentLevelId = GameProfile.SharedInstance.CurrentLevelID;
        LevelDataMgr levelDataMgr = GameProfile.SharedInstance.Player.mLevelDataMgr;
        foreach (int levelId in LoadConfigMgr.Instance.mDicFbConfigData.Keys)
        {
            levelDataMgr.GetLevelStatsByLevelId(levelId).bIsFirstPass = levelId > currentLevelId;
        }
    }

    /// <summary>
    /// Each frame of a level run: counts the time run; reaching the level's length clears it. The
    /// run stops, the finished tasks are counted and the win screen opens.
    /// </summary>
    public void UpdateLevelRun(float deltaTime)
    {
        if (mLevelState != eGameLeveState.eGameLeveState_NoCalculate)
        {
            return;
        }
        mLevelRunTime += deltaTime;
        FubenConfigData config = null;
        if (!LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(LevelToPlay, out config)
            || GameController.SharedInstance.DistanceTraveled < config.nLevelLength)
        {
            return;
        }
        mLevelState = eGameLeveState.eGameLeveState_Win;
        GameController.SharedInstance.IsGameStarted = false;
        GameProfile.SharedInstance.Player.UpdateTollgateTaskData();
        bool bIsFirstPass = GameProfile.SharedInstance.Player.mLevelDataMgr.GetLevelStatsByLevelId(LevelToPlay).bIsFirstPass;
        LevelResultUIMgr.Instance.OpenLevelWinUI(LevelToPlay, bIsFirstPass);
    }

    public void StartLevel()
    {
        ResetState();
    }

    public void ResetState()
    {
        mLevelState = eGameLeveState.eGameLeveState_NoCalculate;
        LevelStar = 0;
        mLevelRunTime = 0f;
        mFinishTaskNum = 0;
    }
}
