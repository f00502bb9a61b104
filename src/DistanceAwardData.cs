/// <summary>
/// Award entry tied to a fire distance, giving a type, an award item ID and a fly type.
/// </summary>
public class DistanceAwardData
{
    public int nID;

    public int nFireDistance;

    public int nType;

    public int nAwardItemID;

    public int nFlyType;
}
