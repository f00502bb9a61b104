using UnityEngine;

/// <summary>
/// The rank of the chosen level (ChooseLevelUI.LevelRankUI): the player's best score in it and
/// the rank of that score among the level's players, from the level's rank ranges.
/// </summary>
public class LevelRank : MonoBehaviour
{
    public UILabel mRankLabel;

    public UILabel mScoreLabel;

    public void RealUpdateUI()
    {
        int nLevelId = GameLevelMgr.SharedInstance.LevelToPlay;
        GameLeveDataMgr levelData = GameProfile.SharedInstance.Player.mGameLeveMgr;
        int score = 0;
        if (!levelData.mDicLevelScore.TryGetValue(nLevelId, out score))
        {
            mScoreLabel.text = "最高分：--";
            mRankLabel.text = "本关排名：未通关";
            return;
        }
        int rank = levelData.GetMyLevelRank(nLevelId);
        mScoreLabel.text = "最高分：" + score;
        mRankLabel.text = rank > 0 ? "本关排名：第" + rank + "名" : "本关排名：--";
    }

    /// <summary>
    /// Shows what is known now and asks the server for the level's rank ranges; the chooser
    /// shows them again when they come.
    /// </summary>
    public void TryUpdateRankUI()
    {
        RealUpdateUI();
        LeveRankInfoNetwork.Instance.ReqLevelRankRange(GameLevelMgr.SharedInstance.LevelToPlay,
            WorldMapUIMgr.Instance.mChooseLevelUI.RealUpdateLevelRankUI);
    }
}
