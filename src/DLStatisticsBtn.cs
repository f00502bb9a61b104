/*
 * A lazily created singleton that counts presses per DLSatisticsState. The counts are saved as
 * JSON to DLStatisticsBtn.txt in the persistent data path after every increment.
 * DeserializeDLStatisticsBtnCount loads the counts back, and ReportedData sends one DsTrack event
 * per state. Deserialize or ResetData must run first, because AddDLStatisticsBtnCount only
 * increments states already present.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class DLStatisticsBtn
{
    private static DLStatisticsBtn instance;

    private Dictionary<DLSatisticsState, int> mDicDLStatistics = new Dictionary<DLSatisticsState, int>();

    public static DLStatisticsBtn Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DLStatisticsBtn();
            }
            return instance;
        }
    }

    public void ResetData()
    {
        mDicDLStatistics.Clear();
        // Seeds states 0 to 21 with zero, so this count must match the number of DLSatisticsState
        // values.
        int count = 22;
        for (int i = 0; i < count; i++)
        {
            mDicDLStatistics.Add((DLSatisticsState)i, 0);
        }
    }

    public void SerializeDLStatisticsBtnCount()
    {
        if (mDicDLStatistics.Count <= 0)
        {
            return;
        }

        Dictionary<string, object> saveData = new Dictionary<string, object>();
        Dictionary<string, object> btnData = new Dictionary<string, object>();
        foreach (DLSatisticsState state in mDicDLStatistics.Keys)
        {
            // JSON object keys are strings, so each state is written as its int in text: state 5
            // becomes "5".
            btnData.Add(((int)state).ToString(), mDicDLStatistics[state]);
        }
        saveData.Add("DLStatisticsBtn", btnData);

        SaveLoad.Save(saveData);
        string json = MiniJSON.Json.Serialize(saveData);
        string path = Application.persistentDataPath + Path.DirectorySeparatorChar + "DLStatisticsBtn.txt";
        // Write failures are ignored, and the counts remain only in memory.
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

    public void DeserializeDLStatisticsBtnCount()
    {
        string path = Application.persistentDataPath + Path.DirectorySeparatorChar + "DLStatisticsBtn.txt";
        // With no saved file, the counters start again as 22 zeroes.
        if (!File.Exists(path))
        {
            ResetData();
            return;
        }

        mDicDLStatistics.Clear();
        using (StreamReader reader = File.OpenText(path))
        {
            string json = reader.ReadToEnd();
            Dictionary<string, object> saveData = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
            IDictionary<string, object> btnData = saveData["DLStatisticsBtn"] as IDictionary<string, object>;
            foreach (string key in btnData.Keys)
            {
                // Each key is parsed back to the enum's int, and a non-numeric key makes int.Parse
                // throw.
                int state = int.Parse(JSONTools.ReadString(key));
                mDicDLStatistics.Add((DLSatisticsState)state, JSONTools.ReadInt(btnData[key]));
            }
        }
    }

    public void AddDLStatisticsBtnCount(DLSatisticsState state)
    {
        // Unknown states are ignored. Each counted press rewrites the whole file.
        if (mDicDLStatistics.ContainsKey(state))
        {
            mDicDLStatistics[state]++;
            SerializeDLStatisticsBtnCount();
        }
    }

    public void ReportedData()
    {
        // Reporting neither clears the counts nor deletes the file, so each report sends the
        // running totals.
        foreach (DLSatisticsState state in mDicDLStatistics.Keys)
        {
            HashtableHelp param = new HashtableHelp();
            param.Add("method", "StatisticsBtn");
            param.Add("appkey", GameProfile.appkey);
            param.Add("BtnState", (int)state);
            param.Add("count", mDicDLStatistics[state]);
            DsTrack.mutableFlowNew(param);
        }
    }
}
