/// <summary>
/// Drop kinds numbered 0 to 2; Max, at 3, equals their count.
/// </summary>
public enum eDropItemType : int {
    eDropItemType_Coin = 0,
    eDropItemType_Diamond = 1,
    eDropItemType_RealyMoney = 2,
    eDropItemType_Max = 3,
}
