using UnityEngine;
using System;
using System.Collections.Generic;

public partial class DataAnalysisStatisticsMgr
{
    /// <summary>
    /// Counts one boss challenge, and one win when bIsWin is set, for the boss level.
    /// </summary>
    public void AddDataForBoss(int nBossLevelId, bool bIsWin)
    {
        string key = "boss_" + nBossLevelId;
        Dictionary<string, object> values = GetValues(key);
        values["boss_id"] = nBossLevelId;
        AddCount(values, "challenge_count", 1);
        AddCount(values, "win_count", bIsWin ? 1 : 0);
        SetValues(key, values);
    }

    /// <summary>
    /// Counts one gain of the character.
    /// </summary>
    public void AddDataForCharacter(int nCharacterId)
    {
        string key = "character_" + nCharacterId;
        Dictionary<string, object> values = GetValues(key);
        values["character_id"] = nCharacterId;
        AddCount(values, "own_count", 1);
        SetValues(key, values);
    }

    /// <summary>
    /// Adds nUseCount uses of the prop (reported under "skill").
    /// </summary>
    public void AddDataForInitiativePropUse(string strPropName, int nUseCount)
    {
        string key = "skill_" + strPropName;
        Dictionary<string, object> values = GetValues(key);
        values["prop_name"] = strPropName;
        AddCount(values, "use_count", nUseCount);
        SetValues(key, values);
    }

    /// <summary>
    /// Adds nCount draws of the physical lottery prize for the lottery type.
    /// </summary>
    public void AddDataForPhysicalLottery(string strPrizeName, int nLotteryType, int nCount)
    {
        string key = "physicalLottery_" + nLotteryType + "_" + strPrizeName;
        Dictionary<string, object> values = GetValues(key);
        values["prize_name"] = strPrizeName;
        values["lottery_type"] = nLotteryType;
        AddCount(values, "count", nCount);
        SetValues(key, values);
    }

    private Dictionary<string, object> GetValues(string key)
    {
        string json;
        if (mDicDataAnalysisStatistics.TryGetValue(key, out json))
        {
            return MiniJsonExtensions.dictionaryFromJson(json);
        }
        return new Dictionary<string, object>();
    }

    private void SetValues(string key, Dictionary<string, object> values)
    {
        mDicDataAnalysisStatistics[key] = MiniJSON.Json.Serialize(values);
        SaveData();
    }

    private void AddCount(Dictionary<string, object> values, string name, int count)
    {
        int old = 0;
        if (values.ContainsKey(name))
        {
            old = Convert.ToInt32(values[name]);
        }
        values[name] = old + count;
    }
}
