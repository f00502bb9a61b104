/// <summary>
/// NoCalculate is 0, the single losing state is 1, and the winning states run from 2 to 6.
/// </summary>
public enum eGameLeveState : int {
    eGameLeveState_NoCalculate = 0,
    eGameLeveState_LoseCoordinateEnd = 1,
    eGameLeveState_Win = 2,
    eGameLeveState_WinCoordinate = 3,
    eGameLeveState_WinQTE = 4,
    eGameLeveState_WinTriggerQTE = 5,
    eGameLeveState_WinEnd = 6,
}
