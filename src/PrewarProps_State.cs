/// <summary>
/// Which run the prewar screen prepares. The values match PrewarPropConfigData.mShowSeat, where 3
/// means both.
/// </summary>
public enum PrewarProps_State : int {
    PrewarProps_State_EndLess = 1,
    PrewarProps_State_Boss = 2,
}
