using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The PVP rival run by the game: a character other than the player's, credited for the pickups
/// of the player at the match scene's pickup chances (percent). Its score shows on the HUD.
/// </summary>
public class PVPEnemyAI : ISingleton<PVPEnemyAI>
{
    public int Score;

    /// <summary>
    /// The rival's character id.
    /// </summary>
    public int mCharacterId;

    PVPSceneConfigData mSceneConfig;

    /// <summary>
    /// A new rival for a match in the given scene: score 0 and a character other than the
    /// player's.
    /// </summary>
    public void StartMatch(PVPSceneConfigData sceneConfig)
    {
        mSceneConfig = sceneConfig;
        Score = 0;
        List<int> characterIds = new List<int>();
        foreach (int characterId in LoadConfigMgr.Instance.mDicCharaterInitData.Keys)
        {
            if (characterId != GameProfile.SharedInstance.Player.activePlayerCharacter)
            {
                characterIds.Add(characterId);
            }
        }
        characterIds.Sort();
        mCharacterId = characterIds.Count > 0 ? characterIds[Random.Range(0, characterIds.Count)]
            : GameProfile.SharedInstance.Player.activePlayerCharacter;
    }

    public void AddCoinScore(int score)
    {
        if (IsPicked(mSceneConfig.coin_pickup_prop))
        {
            AddScore(score);
        }
    }

    public void AddStarScore(int score)
    {
        if (IsPicked(mSceneConfig.star_pickup_prop))
        {
            AddScore(score);
        }
    }

    /// <summary>
    /// A boost carries the rival over the distance, scored as the player's run is.
    /// </summary>
    public void AddBoost(float distance)
    {
        if (IsPicked(mSceneConfig.boost_pickup_prop))
        {
            AddScore((int)(distance * GamePlayer.DistanceScore));
        }
    }

    bool IsPicked(int chance)
    {
        return Random.Range(0, 100) < chance;
    }

    void AddScore(int score)
    {
        Score += score;
        IngameUIMgr.Instance.PVP_SetEnemyScore(Score);
    }
}
