/// <summary>
/// Two sides: Left 0, the default, and Right 1.
/// </summary>
public enum eThrowSite : int {
    eThrowSite_Left = 0,
    eThrowSite_Right = 1,
}
