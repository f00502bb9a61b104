/// <summary>
/// Action record holding a function-open state and value, plus a skip state.
/// </summary>
public class LevelOpenFuction
{
    public int actionID;

    public int openFuctionState;

    public int openFuctionValue;

    public int skipState;
}
