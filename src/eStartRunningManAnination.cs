/// <summary>
/// Nor is 0, the animations run from 1 to 4, and Max, at 5, is one past them.
/// </summary>
public enum eStartRunningManAnination : int {
    eStartRunningManAnination_Nor = 0,
    eStartRunningManAnination_Climb = 1,
    eStartRunningManAnination_Left = 2,
    eStartRunningManAnination_Right = 3,
    eStartRunningManAnination_Up = 4,
    eStartRunningManAnination_Max = 5,
}
