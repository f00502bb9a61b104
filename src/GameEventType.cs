/*
 * Game event record: a trigger type from the nested enum, a duration, a start speed, and two
 * arrays giving the time intervals between stages and the speeds to switch to at each stage.
 */
using UnityEngine;

public class GameEventType
{
    public  enum eGameEventType
    {
        eGameEventType_Nor = 0,
        eGameEventType_AwardScene = 1,
        eGameEventType_Boss       = 2
    }
    public int                  nId;
    public eGameEventType       nEventType;     //事件默认触发类型
    public int                  nTime;          //事件触发的持续时间
    public float                mStartSpeed;
    public int[]                mTimeIntervals;     //不同阶段要切换的速度变化时间间隔
    public float[]              mTimeIntervalsAccSpeeds;    //不同阶段要切换的速度值
}
