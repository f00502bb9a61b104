/// <summary>
/// Panel states Show 0, Wait 1 and Out 2, in declaration order.
/// </summary>
public enum eCullPanelUIState : int {
    eCullPanelUIState_Show = 0,
    eCullPanelUIState_Wait = 1,
    eCullPanelUIState_Out = 2,
}
