/// <summary>
/// Open state of one function (eFuctionAction): its config row, whether it is open and whether
/// its first-open guide is still pending.
/// </summary>
public class LevelOpenActionData
{
    public LevelOpenFuction configData;

    public bool isOpen;

    public bool isFristOpen = true;
}
