/// <summary>
/// Base prop record with an ID, name, description and icon name; derived configs key their stored
/// values on nPropID.
/// </summary>
public class PropItemConfigData
{
    public int nPropID;

    public string strPropName;

    public string strPropDesc;

    public string strIcon;      //icon图片名
}
