// Stand-in for the DsTrack statistics SDK: records are written to the log and go nowhere else.
using System.Collections;
using System.Text;
using UnityEngine;

public static class DsTrack
{
    /// <summary>
    /// Logs one record: its fields as key=value pairs.
    /// </summary>
    public static void mutableFlowNew(IDictionary data)
    {
        StringBuilder sb = new StringBuilder("DsTrack.mutableFlowNew");
        if (data != null)
        {
            foreach (DictionaryEntry e in data)
            {
                sb.Append(' ').Append(e.Key).Append('=').Append(e.Value);
            }
        }
        Debug.Log(sb.ToString());
    }

    /// <summary>
    /// The description attached to a money change for the statistics: the reason's name.
    /// </summary>
    public static string GetMoneySDKText(System.Enum reason)
    {
        return reason.ToString();
    }
}
