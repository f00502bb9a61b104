using System.Collections.Generic;

/// <summary>
/// Open state of the functions that unlock by clearing a level (eFuctionAction). The rows come
/// from Config/LevelOpenFuction, keyed by actionID; a function with no row has no data (null).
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
        }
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

    public bool IsMeetTipLottery(eGuideCircleState state)
    {
        throw new System.NotImplementedException();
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
