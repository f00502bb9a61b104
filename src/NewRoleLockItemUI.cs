using UnityEngine;

/// <summary>
/// The panel shown for a locked character in the character info screen.
/// </summary>
public class NewRoleLockItemUI : MonoBehaviour
{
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
        throw new System.NotImplementedException();
    }
}
