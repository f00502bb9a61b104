/// <summary>
/// Has a single member at 1, so the default value 0 names none.
/// </summary>
public enum eOpenActionState : int {
    eOpenActionState_FristPassLevel = 1,
}
