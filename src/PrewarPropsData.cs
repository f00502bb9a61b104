/// <summary>
/// A prewar prop the player holds: its id, config row and effect.
/// </summary>
public class PrewarPropsData
{
    public int nPropsID;

    public PrewarPropConfigData configData;

    public PrewarPropEffectType ePrewarPropEffectType;
}
