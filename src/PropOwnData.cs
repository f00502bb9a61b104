/// <summary>
/// Count of one in-run prop the player owns (PlayerStats.dicOwnPropData, keyed by the type).
/// </summary>
public class PropOwnData
{
    public int propItemType;

    public int propCount;
}
