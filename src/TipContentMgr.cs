/// <summary>
/// Sprite names of the in-run tips.
/// </summary>
public class TipContentMgr
{
    /// <summary>
    /// The sprite naming the kind of gain: TipScore, TipPhy or TipCoin.
    /// </summary>
    public static string GetGainTypeSpriteName(eGainType gainType)
    {
        switch (gainType)
        {
            case eGainType.eGainType_Score:
                return "TipScore";
            case eGainType.eGainType_Phy:
                return "TipPhy";
            case eGainType.eGainType_Coin:
                return "TipCoin";
        }
        return string.Empty;
    }
}
