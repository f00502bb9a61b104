using System.Collections.Generic;

/// <summary>
/// The prewar props the player holds for the next run (PlayerStats.mPrewarPropsDataMgr).
/// </summary>
public class PrewarPropsDataMgr
{
    public List<PrewarPropsData> PrewarPropsListData = new List<PrewarPropsData>();

    /// <summary>
    /// The whole percent an effect adds (Config/PropEffectsConfigData), 0 when it has none.
    /// </summary>
    public int PrewarPropsEffectValue(PrewarPropEffectType type)
    {
        LoadConfigMgr.Instance.LoadPropEffectsConfigData();
        PropEffectsConfigData config = null;
        if (LoadConfigMgr.Instance.mDicPropEffectsConfigData.TryGetValue((int)type, out config))
        {
            return config.nPercentage;
        }
        return 0;
    }
}
