using UnityEngine;

/// <summary>
/// The panel shown for a locked character in the character info screen.
/// </summary>
public class NewRoleLockItemUI : MonoBehaviour
{
    /// <summary>
    /// The hint that the character unlocks in level mode.
    /// </summary>
    public GameObject mLevelModeGuideBtn;

    public void OpenRoleLockItemUI(CharacterStats characterState)
    {
        NGUITools.SetActive(gameObject, true);
    }

    public void CloseRoleLockItemUI()
    {
        NGUITools.SetActive(gameObject, false);
    }

    public void UpdateLevelModeGuideBtn(bool isGuide)
    {
        NGUITools.SetActive(mLevelModeGuideBtn, isGuide);
    }
}
