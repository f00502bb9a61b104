using UnityEngine;

/// <summary>
/// The PVP run panel, part of the PK page's view (it stays loaded through the run): the player
/// against the rival while the run goes on, then both scores and the outcome on the result screen.
/// </summary>
public class PVPPlayUI : MonoBehaviour
{
    public static PVPPlayUI Instance;

    public GameObject mRunRoot;
    public UISprite mMyIcon;
    public UILabel mMyNameLabel;
    public UISprite mEnemyIcon;
    public UILabel mEnemyNameLabel;

    public GameObject mResultRoot;
    public UILabel mMyScoreLabel;
    public UILabel mEnemyScoreLabel;
    public UILabel mResultLabel;
    public UILabel mRewardLabel;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the two runners; the HUD gets the rival's icon and score.
    /// </summary>
    public void Open()
    {
        PVPEnemyAI enemy = ISingleton<PVPEnemyAI>.Instance;
        NGUITools.SetActive(mRunRoot, true);
        NGUITools.SetActive(mResultRoot, false);
        SetCharacter(mMyIcon, mMyNameLabel, GameProfile.SharedInstance.Player.activePlayerCharacter);
        SetCharacter(mEnemyIcon, mEnemyNameLabel, enemy.mCharacterId);
        IngameUIMgr.Instance.PVP_SetEnemyIcon(enemy.mCharacterId);
        IngameUIMgr.Instance.PVP_SetEnemyScore(enemy.Score);
    }

    public void ShowResult(int myScore, int enemyScore, bool isWin, PVPSceneConfigData sceneConfig)
    {
        NGUITools.SetActive(mRunRoot, false);
        NGUITools.SetActive(mResultRoot, true);
        mMyScoreLabel.text = "我的得分 " + myScore;
        mEnemyScoreLabel.text = "对手得分 " + enemyScore;
        mResultLabel.text = isWin ? "胜利" : "失败";
        mRewardLabel.text = isWin ? RewardText(sceneConfig) : string.Empty;
    }

    public void Close()
    {
        NGUITools.SetActive(mRunRoot, false);
        NGUITools.SetActive(mResultRoot, false);
    }

    /// <summary>
    /// "+1000金币 +100积分" for the scene's win.
    /// </summary>
    public static string RewardText(PVPSceneConfigData sceneConfig)
    {
        ItemData item = PVPLogic.GetSceneItem(sceneConfig);
        return "+" + sceneConfig.reward_count + (item != null ? item.strItemName : string.Empty)
            + " +" + sceneConfig.reward_pointscore + "积分";
    }

    /// <summary>
    /// A character's face ("Face" + nRankingHeadID) and name.
    /// </summary>
    public static void SetCharacter(UISprite icon, UILabel nameLabel, int characterId)
    {
        CharacterInitData data = null;
        if (LoadConfigMgr.Instance.mDicCharaterInitData.TryGetValue(characterId, out data))
        {
            icon.spriteName = "Face" + data.nRankingHeadID;
            nameLabel.text = data.characterName;
        }
    }
}
