/// <summary>
/// Tip kinds numbered 0 to 5 in one unbroken run.
/// </summary>
public enum eSpecialTip : int {
    eSpecialTip_Eney = 0,
    eSpecialTip_StartSprint = 1,
    eSpecialTip_EndSprint = 2,
    StartQuickness_Sprint = 3,
    EndQuickness_Sprint = 4,
    eTipsSpeed = 5,
}
