/// <summary>
/// States numbered 0 to 3, with Nor as the zero default.
/// </summary>
public enum eFatWomanState : int {
    eFatWomanState_Nor = 0,
    eFatWomanState_Wait = 1,
    eFatWomanState_BearUp = 2,
    eFatWomanState_BearDown = 3,
}
