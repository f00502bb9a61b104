/// <summary>
/// Prop effect row (Config/PropEffectsConfigData), keyed by PrewarPropEffectType. "#" in the name
/// stands for the percentage.
/// </summary>
public class PropEffectsConfigData
{
    public string strEffectsName;

    public int nPercentage;
}
