/// <summary>
/// Two completion states: 0 is unfinished and the default, 1 is finished.
/// </summary>
public enum eAchieveState : int {
    eAchieveState_UnFinsh = 0,
    eAchieveState_Finsh = 1,
}
