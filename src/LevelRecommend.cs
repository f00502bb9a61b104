using UnityEngine;

/// <summary>
/// The recommendation panel of the level chooser. g_Is_Shake_UpgradeBtn asks for the upgrade
/// button to shake.
/// </summary>
public class LevelRecommend : MonoBehaviour
{
    public static bool g_Is_Shake_UpgradeBtn = false;

    public void UpdateRecommendUI(int nLevelId)
    {
        throw new System.NotImplementedException();
    }
}
