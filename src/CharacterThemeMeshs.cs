using UnityEngine;

/// <summary>
/// On a character model: one mesh object per theme (mThemeIds[i] shows mThemeMeshs[i]). Setting a
/// theme shows its mesh and hides the others; a theme without a mesh shows the first.
/// </summary>
public class CharacterThemeMeshs : MonoBehaviour
{
    public int[] mThemeIds;
    public GameObject[] mThemeMeshs;

    public void setCharacterTheme(int characterId, int themeId)
    {
        int showIndex = 0;
        for (int i = 0; i < mThemeIds.Length; i++)
        {
            if (mThemeIds[i] == themeId)
            {
                showIndex = i;
                break;
            }
        }
        for (int i = 0; i < mThemeMeshs.Length; i++)
        {
            mThemeMeshs[i].SetActive(i == showIndex);
        }
    }
}
