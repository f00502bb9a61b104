/*
 * Event trigger condition: event types with matching min and max rate arrays, a min/max distance
 * window, and a pre-trigger distance.
 */
using UnityEngine;

public class GameTriggerEventConditional
{
    public int nId;

    public int[] nEventTypeArr;

    public int[] nEventRateMinArr;

    public int[] nEventRateMaxArr;

    public int nTriggerMinEventDistance;

    public int nTriggerMaxEventDistance;

    //预触发距离
    public int nTriggerEventPreDistance;
}
