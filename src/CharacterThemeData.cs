using System.Collections.Generic;

/// <summary>
/// The character themes (skins) the player owns and the one in use; 0 means none. Kept in the
/// profile save.
/// </summary>
public class CharacterThemeData
{
    private static CharacterThemeData instance;

    public int currentThemeId;

    public List<int> mOwnThemeIds = new List<int>();

    public static CharacterThemeData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CharacterThemeData();
            }
            return instance;
        }
    }

    public bool hasCurrentTheme(int themeId)
    {
        return mOwnThemeIds.Contains(themeId);
    }
}
