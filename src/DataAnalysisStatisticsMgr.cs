/*
 * A singleton collecting analytics records, each stored as a string key mapped to a JSON string.
 * AddData passes its arguments to the AddDataFor method matching the record type. SaveData writes
 * the records to DataAnalysisStatistics.txt, and ReadData loads them back. ReportedData sends each
 * record as a DsTrack event, then clears memory and deletes the file.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public partial class DataAnalysisStatisticsMgr
{
    /// <summary>
    /// A file name only, which GetFullSaveFilePath joins to the persistent data path.
    /// </summary>
    private const string SaveFilePath = "DataAnalysisStatistics.txt";

    private static DataAnalysisStatisticsMgr instance;

    private Dictionary<string, string> mDicDataAnalysisStatistics = new Dictionary<string, string>();

    public static DataAnalysisStatisticsMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DataAnalysisStatisticsMgr();
            }
            return instance;
        }
    }

    public void SaveData()
    {
        // With no records nothing is written, so any earlier file stays as it was.
        if (mDicDataAnalysisStatistics.Count <= 0)
        {
            return;
        }

        Dictionary<string, object> saveData = new Dictionary<string, object>();
        Dictionary<string, object> data = new Dictionary<string, object>();
        foreach (string key in mDicDataAnalysisStatistics.Keys)
        {
            data.Add(key, mDicDataAnalysisStatistics[key]);
        }
        // The records are nested under "data", the key that ReadData reads back.
        saveData.Add("data", data);

        SaveLoad.Save(saveData);
        string json = MiniJSON.Json.Serialize(saveData);
        string path = GetFullSaveFilePath(SaveFilePath);
        // Write failures are ignored, and the records remain only in memory.
        try
        {
            using (StreamWriter writer = File.CreateText(path))
            {
                writer.WriteLine(json);
                writer.Close();
            }
        }
        catch (Exception)
        {
        }
        GC.Collect();
    }

    public void ReadData()
    {
        // Cleared first, so a missing file leaves an empty record set.
        mDicDataAnalysisStatistics.Clear();
        string path = GetFullSaveFilePath(SaveFilePath);
        if (!File.Exists(path))
        {
            return;
        }

        using (StreamReader reader = File.OpenText(path))
        {
            string json = reader.ReadToEnd();
            Dictionary<string, object> saveData = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
            IDictionary<string, object> data = saveData["data"] as IDictionary<string, object>;
            foreach (string key in data.Keys)
            {
                mDicDataAnalysisStatistics.Add(key, JSONTools.ReadString(data[key]));
            }
        }
    }

    private string GetFullSaveFilePath(string strPath = SaveFilePath)
    {
        return Application.persistentDataPath + Path.DirectorySeparatorChar + strPath;
    }

    /// <summary>
    /// The para entries must match each case in position and type. For example, challengeBoss needs
    /// (int, bool), and anything else throws on the cast or index. Types not listed are ignored.
    /// </summary>
    public void AddData(eDataAnalysisStatistics eType, params object[] para)
    {
        switch (eType)
        {
            case eDataAnalysisStatistics.challengeBoss:
                AddDataForBoss((int)para[0], (bool)para[1]);
                break;
            case eDataAnalysisStatistics.characterOwn:
                AddDataForCharacter((int)para[0]);
                break;
            case eDataAnalysisStatistics.initiativePropUse:
                AddDataForInitiativePropUse((string)para[0], (int)para[1]);
                break;
            case eDataAnalysisStatistics.physicalLottery:
                AddDataForPhysicalLottery((string)para[0], (int)para[1], (int)para[2]);
                break;
        }
    }

    public void ReportedData()
    {
        if (mDicDataAnalysisStatistics.Count <= 0)
        {
            return;
        }

        foreach (string key in mDicDataAnalysisStatistics.Keys)
        {
            HashtableHelp param = new HashtableHelp();
            // The event name is built from the key. For example, a key containing "boss" gives
            // "DataAnalysisStatistics_boss".
            param.Add("method", "DataAnalysisStatistics_" + GetTitle(key));
            param.Add("appkey", GameProfile.appkey);
            // Each record's JSON fields become separate parameters of the event.
            Dictionary<string, object> values = MiniJsonExtensions.dictionaryFromJson(mDicDataAnalysisStatistics[key]);
            foreach (string valueKey in values.Keys)
            {
                param.Add(valueKey, values[valueKey]);
            }
            DsTrack.mutableFlowNew(param);
        }
        // Memory and the file are cleared after sending, so each record is reported once.
        ResetData();
    }

    private string GetTitle(string str)
    {
        // The checks run in order and the first match wins. A key matching none of them gives an
        // empty title.
        if (str.Contains("boss"))
        {
            return "boss";
        }
        if (str.Contains("character"))
        {
            return "character";
        }
        if (str.Contains("skill"))
        {
            return "skill";
        }
        if (str.Contains("physicalLottery"))
        {
            return "physicalLottery";
        }
        return string.Empty;
    }

    private void ResetData()
    {
        DeleteFile();
        mDicDataAnalysisStatistics.Clear();
    }

    public void DeleteFile()
    {
        string path = GetFullSaveFilePath(SaveFilePath);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }
}
