using System.Collections.Generic;

/// <summary>
/// R card drop chances from the DropRConfigData table: one row per play mode, with the chance for
/// each level id (endless asks for level 0).
/// </summary>
public class RDropDataMgr
{
    private static Dictionary<int, DropRConfigData> mDicDropRConfigData;

    /// <summary>
    /// The chance from 0 to 1; 0 when the mode or level has no entry.
    /// </summary>
    public static float GetDropRate(ePlayGameMode mode, int levelID)
    {
        if (mDicDropRConfigData == null)
        {
            mDicDropRConfigData = new Dictionary<int, DropRConfigData>();
            string text = ReaderCSVMgr.GetConfigText("DropRConfigData");
            if (!string.IsNullOrEmpty(text))
            {
                Dictionary<int, DropRConfigData> table = JSONReader.ConvertValue(MiniJSON2.jsonDecode(text), typeof(Dictionary<int, DropRConfigData>), null) as Dictionary<int, DropRConfigData>;
                if (table != null)
                {
                    mDicDropRConfigData = table;
                }
            }
        }
        foreach (DropRConfigData data in mDicDropRConfigData.Values)
        {
            if (data.nMode != (int)mode)
            {
                continue;
            }
            for (int i = 0; i < data.nLevelID.Length; i++)
            {
                if (data.nLevelID[i] == levelID)
                {
                    return data.fDropRate[i];
                }
            }
        }
        return 0f;
    }
}
