/// <summary>
/// Selection and purchase state of a page.
/// </summary>
public enum eSelectPageState : int {
    eSelectPageState_Select = 0,
    eSelectPageState_NoSelectBuy = 1,
    eSelectPageState_NoSelectNoBuy = 2,
}
