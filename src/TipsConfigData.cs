/// <summary>
/// Loading tip row (Config/TipsConfigData); nGameType 0 endless, 1 fuben, 2 boss.
/// </summary>
public class TipsConfigData
{
    public int nGameType;

    public string nTipContent;
}
