/// <summary>
/// Button presses counted by DLStatisticsBtn; it keeps a count for each value 0 to 21.
/// </summary>
public enum DLSatisticsState : int {
    eDLSatisticsState_PkBtn = 0,
}
