/// <summary>
/// Down 0, Right 1, Up 2 and Left 3, going counterclockwise on screen.
/// </summary>
public enum eFingerDirection : int {
    eFingerDirection_Down = 0,
    eFingerDirection_Right = 1,
    eFingerDirection_Up = 2,
    eFingerDirection_Left = 3,
}
