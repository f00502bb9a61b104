/// <summary>
/// Combo stage record: a stage ID and value, a ratio, an award ID and an interrupt factor.
/// </summary>
public class ComboConfigData
{
    public int nStageId;

    public int nStageValue;

    public float fRatio;

    public int nAwardId;

    public float fInterruptProp;
}
