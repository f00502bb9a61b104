/// <summary>
/// Draw kind reported to analytics ("LotteryPay"): currency and one or many draws.
/// </summary>
public enum LotteryPayType : int {
    LotteryPayType_None = 0,
    LotteryPayType_Integral_Once = 1,
    LotteryPayType_Integral_Twelve = 2,
    LotteryPayType_Diamond_Once = 3,
    LotteryPayType_Diamond_Twelve = 4,
    LotteryPayType_Coin_Once = 5,
    LotteryPayType_Coin_Twelve = 6,
}
