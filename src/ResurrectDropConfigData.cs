/// <summary>
/// nPropID is held as a string, unlike other prop PelriMex.
/// </summary>
public class ResurrectDropConfigData
{
    public int id;

    public string nPropID;

    public string strResourcePropName;

    public int nMinRate;

    public int nMaxRate;
}
