using UnityEngine;

/// <summary>
/// The PVP match flow around a run: the entry paid from the scene's config (PVPSceneConfigData:
/// type is the currency's item type, consume_count the entry, reward_count and reward_pointscore
/// the win's currency and integral), the result screen and the way back to the PK page.
/// </summary>
public class PVPLogic : ISingleton<PVPLogic>
{
    /// <summary>
    /// The scene of the match being played.
    /// </summary>
    public PVPSceneConfigData mSceneConfig;

    /// <summary>
    /// The config item of the scene's currency: the ItemData of that nItemType with the lowest id
    /// (1001 coins, 1002 diamonds; shop packs of the currency come later), null if none.
    /// </summary>
    public static ItemData GetSceneItem(PVPSceneConfigData sceneConfig)
    {
        ItemData item = null;
        foreach (ItemData data in LoadConfigMgr.Instance.mDicItemData.Values)
        {
            if (data.nItemType == sceneConfig.type && (item == null || data.nItemID < item.nItemID))
            {
                item = data;
            }
        }
        return item;
    }

    /// <summary>
    /// Pays the scene's entry and sets up a PVP match with a new rival. Short of the entry nothing
    /// is paid or set and the answer is false.
    /// </summary>
    public bool StartMatch(PVPSceneConfigData sceneConfig)
    {
        ItemData item = GetSceneItem(sceneConfig);
        PlayerStats player = GameProfile.SharedInstance.Player;
        if (item == null || !player.SubItem(item.nItemID, sceneConfig.consume_count, string.Empty))
        {
            return false;
        }
        GameProfile.SharedInstance.Serialize();
        mSceneConfig = sceneConfig;
        GamePlayer.SharedInstance.mIsPVP = true;
        ISingleton<PVPEnemyAI>.Instance.StartMatch(sceneConfig);
        return true;
    }

    /// <summary>
    /// Compares the result screen's score with the rival's; a higher score wins the scene's
    /// currency reward and integral.
    /// </summary>
    public void OnEndGameUIShow()
    {
        int myScore = LevelResultMainUI.Instance.toatalScore;
        int enemyScore = ISingleton<PVPEnemyAI>.Instance.Score;
        bool isWin = myScore > enemyScore;
        if (isWin)
        {
            GameProfile.SharedInstance.Player.AddGameMoney((eItemType)mSceneConfig.type, mSceneConfig.reward_count,
                ((int)eStatisticsSDK.eStatisticsSDK_EndlessComparisonModeCoin).ToString());
            GameProfile.SharedInstance.Serialize();
            ISingleton<PVPLocalData>.Instance.addIntegral(mSceneConfig.reward_pointscore);
        }
        PVPPlayUI.Instance.ShowResult(myScore, enemyScore, isWin, mSceneConfig);
    }

    /// <summary>
    /// Leaves the match's run as for the lobby, and opens the PK page.
    /// </summary>
    public void OnExitGame(int nScore, int nCoinCount)
    {
        PVPPlayUI.Instance.Close();
        GameController.SharedInstance.BackToLobby();
        PkPage.Instance.Open();
    }
}
