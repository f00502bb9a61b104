// Stand-in for the TRAnalytics analytics SDK: events are written to the log and go nowhere else.
using UnityEngine;

public static class TRAnalytics
{
    public static void logEvent(string eventName)
    {
        Debug.Log("TRAnalytics.logEvent " + eventName);
    }

    public static void logEvent(string eventName, bool timed, bool endTimed)
    {
        Debug.Log("TRAnalytics.logEvent " + eventName + " timed=" + timed + " end=" + endTimed);
    }
}
