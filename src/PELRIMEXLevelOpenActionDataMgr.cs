using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Open state of the functions that unlock by clearing a level (eFuctionAction). The rows come
/// from Config/LevelOpenFuction, keyed by actionID; a function with no row has no data (null).
/// Whether a function's first-open guide is still pending is kept in PlayerPrefs.
/// </summary>
public class PELRIMEXLevelOpenActionDataMgr
{
    static PELRIMEXLevelOpenActionDataMgr instance;

    public Dictionary<int, LevelOpenActionData> mDicOpenActionData = new Dictionary<int, LevelOpenActionData>();

    public static PELRIMEXLevelOpenActionDataMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PELRIMEXLevelOpenActionDataMgr();
                instance.LoadOpenFuctionConfig();
            }
            return instance;
        }
    }

    void LoadOpenFuctionConfig()
    {
        string text = ReaderCSVMgr.GetConfigText("LevelOpenFuction");
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        Dictionary<int, LevelOpenFuction> configs = JSONReader.ConvertValue(MiniJSON2.jsonDecode(text),
            typeof(Dictionary<int, LevelOpenFuction>), null) as Dictionary<int, LevelOpenFuction>;
        if (configs == null)
        {
            return;
        }

        foreach (KeyValuePair<int, LevelOpenFuction> pair in configs)
        {
            LevelOpenActionData data = new LevelOpenActionData();
            data.configData = pair.Value;
            data.isFristOpen = PlayerPrefs.GetString(FristOpenKey(pair.Key), "1") == "1";
            mDicOpenActionData[pair.Key] = data;
        }
    }

    /// <summary>
    /// A function that opens on a level's first pass (eOpenActionState_FristPassLevel) is open
    /// once that level (openFuctionValue) has been cleared.
    /// </summary>
    public LevelOpenActionData GetOpenFuctionValue(eFuctionAction action)
    {
        LevelOpenActionData data = null;
        if (!mDicOpenActionData.TryGetValue((int)action, out data))
        {
            return null;
        }

        if (data.configData.openFuctionState == (int)eOpenActionState.eOpenActionState_FristPassLevel)
        {
            LevelStats stats = GameProfile.SharedInstance.Player.mLevelDataMgr.GetLevelStatsByLevelId(data.configData.openFuctionValue);
            data.isOpen = !stats.bIsFirstPass;
        }

        return data;
    }

    public void ChangeFristOpen(eFuctionAction action, bool isFristOpen)
    {
        LevelOpenActionData data = null;
        if (mDicOpenActionData.TryGetValue((int)action, out data))
        {
            data.isFristOpen = isFristOpen;
            PlayerPrefs.SetString(FristOpenKey((int)action), isFristOpen ? "1" : "0");
        }
    }

    static string FristOpenKey(int action)
    {
        return "LevelOpenFristOpen_" + action;
    }

    /// <summary>
    /// The challenge chooser's circles show on a boss or PK button while the mode is open and has
    /// not been entered yet.
    /// </summary>
    public bool IsAppearCricle(eGuideCircleState state)
    {
        if (state == eGuideCircleState.eGuideCircleState_PlayBoss || state == eGuideCircleState.eGuideCircleState_PlayPk)
        {
            LevelOpenActionData data = GetOpenFuctionValue(state == eGuideCircleState.eGuideCircleState_PlayBoss
                ? eFuctionAction.eFuctionAction_Boss : eFuctionAction.eFuctionAction_Pk);
            return data != null && data.isOpen && data.isFristOpen;
        }
        return IsMeetTipLottery(state);
    }

    /// <summary>
    /// Whether the player can pay a draw of the lottery the state names (LotteryMgr.g_lotteryVo):
    /// its One state the single draw, its More state the multi draw, its parent state either, and
    /// eGuideCircleState_Lottery any lottery. False before the lottery data is loaded.
    /// </summary>
    public bool IsMeetTipLottery(eGuideCircleState state)
    {
        LotteryVo vo = LotteryMgr.g_lotteryVo;
        int index = (int)state - (int)eGuideCircleState.eGuideCircleState_CoinLottery;
        if (vo == null || state < eGuideCircleState.eGuideCircleState_Lottery || state > eGuideCircleState.eGuideCircleState_MoreEnitiyLottery)
        {
            return false;
        }
        if (state == eGuideCircleState.eGuideCircleState_Lottery)
        {
            return IsMeetTipLottery(eGuideCircleState.eGuideCircleState_CoinLottery) || IsMeetTipLottery(eGuideCircleState.eGuideCircleState_DiamondLottery)
                || IsMeetTipLottery(eGuideCircleState.eGuideCircleState_IntegralLottery) || IsMeetTipLottery(eGuideCircleState.eGuideCircleState_EnitiyLottery);
        }
        PlayerStats player = GameProfile.SharedInstance.Player;
        LotteryButton[][] buttons = new LotteryButton[][] { vo.button3, vo.button2, vo.button1, vo.button4 };
        int[] owned = new int[] { player.coinCount, player.specialCurrencyCount, ISingleton<PVPLocalData>.Instance.AccountData.integral, player.awardCount };
        int kind = index % 3;
        bool isMeet = false;
        foreach (LotteryButton btn in buttons[index / 3] ?? new LotteryButton[0])
        {
            int price = btn.discount_rate > 0 ? btn.cost_count * btn.discount_rate / 100 : btn.cost_count;
            bool isKind = kind == 0 || (kind == 1) == (btn.times == 1);
            isMeet |= isKind && price <= owned[index / 3];
        }
        return isMeet;
    }

    /// <summary>
    /// The guide to show after a clear: the new character's unlock (eFuctionAction_Nv) once, when
    /// the level that opens it has just been cleared.
    /// </summary>
    public FuncOpenPopUI.GuideMode GetSkipGuideMode()
    {
        LevelOpenActionData data = GetOpenFuctionValue(eFuctionAction.eFuctionAction_Nv);
        if (data != null && data.isOpen && data.isFristOpen
            && data.configData.openFuctionValue == GameLevelMgr.SharedInstance.LevelToPlay)
        {
            data.isFristOpen = false;
            return FuncOpenPopUI.GuideMode.eDeblockingNv;
        }
        return FuncOpenPopUI.GuideMode.eNone;
    }
}
