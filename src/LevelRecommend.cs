using UnityEngine;

/// <summary>
/// The recommendation panel of the level chooser: the runner recommended for the level, the
/// active character at its level. g_Is_Shake_UpgradeBtn asks for the upgrade hint to shake.
/// </summary>
public class LevelRecommend : MonoBehaviour
{
    public static bool g_Is_Shake_UpgradeBtn = false;

    public UILabel mRecommendLabel;

    public void UpdateRecommendUI(int nLevelId)
    {
        CharacterStats character = GameProfile.SharedInstance.GetActiveCharacter();
        mRecommendLabel.text = "推荐：" + character.displayName + " Lv." + character.leve;
        if (g_Is_Shake_UpgradeBtn)
        {
            iTween.ShakePosition(mRecommendLabel.gameObject, new Vector3(0.01f, 0.01f, 0f), 0.5f);
        }
    }
}
