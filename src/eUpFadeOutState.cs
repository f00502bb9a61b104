/// <summary>
/// Nor 0 is the default, followed by Up 1 and FadeOut 2.
/// </summary>
public enum eUpFadeOutState : int {
    eUpFadeOutState_Nor = 0,
    eUpFadeOutState_Up = 1,
    eUpFadeOutState_FadeOut = 2,
}
