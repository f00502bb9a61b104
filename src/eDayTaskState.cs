/// <summary>
/// Matches eAchieveState: 0 is unfinished and the default, 1 is finished.
/// </summary>
public enum eDayTaskState : int {
    eDayTaskState_UnFinsh = 0,
    eDayTaskState_Finsh = 1,
}
