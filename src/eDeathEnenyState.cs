/// <summary>
/// Three states numbered 0 to 2; Max, at 3, equals their count.
/// </summary>
public enum eDeathEnenyState : int {
    eDeathEnenyState_TearCard = 0,
    eDeathEnenyState_Drag = 1,
    eDeathEnenyState_PullUp = 2,
    eDeathEnenyState_Max = 3,
}
