/// <summary>
/// Prop config that extends PropItemConfigData with a character ID and a guide tip string.
/// </summary>
public class CharacterNameTagConfigData: PropItemConfigData
{
    public int nCharacterId;

    public string strGuideTip;
}
