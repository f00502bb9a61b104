/// <summary>
/// Eight directions numbered 0 to 7, going clockwise from Up through LeftUp.
/// </summary>
public enum eFingerTipState : int {
    eFingerTipState_Up = 0,
    eFingerTipState_RightUp = 1,
    eFingerTipState_Right = 2,
    eFingerTipState_RightBottom = 3,
    eFingerTipState_Bottom = 4,
    eFingerTipState_LeftBottom = 5,
    eFingerTipState_Left = 6,
    eFingerTipState_LeftUp = 7,
}
