using System.Collections.Generic;

/// <summary>
/// Upgrade table of one prop (Config/PropUpLeveConfig, keyed by item id): levels by number and the
/// top level.
/// </summary>
public class PropUpLeveConfig
{
    public Dictionary<int, PropUpLeveData> dicPropLeveData = new Dictionary<int, PropUpLeveData>();

    public int nMaxLeve;
}
