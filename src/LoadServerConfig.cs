/// <summary>
/// Loads the shop's item prices from the server once; bIsLoadServerItemPrice tells whether that
/// was done.
/// </summary>
public class LoadServerConfig : ISingleton<LoadServerConfig>
{
    public static bool bIsLoadServerItemPrice = false;

    public void ReqServerItemPriceConfig()
    {
        throw new System.NotImplementedException();
    }
}
