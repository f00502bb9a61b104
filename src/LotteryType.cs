/// <summary>
/// Lottery tab, the same numbers as the buttons' cost_by: 1 integral (PK credits), 2 diamond, 3
/// coin, 4 award ticket. (int)type - 1 indexes the tab circles.
/// </summary>
public enum LotteryType : int {
    LotteryType_Integral = 1,
    LotteryType_Diamond = 2,
    LotteryType_Coin = 3,
    LotteryType_Entity = 4,
}
