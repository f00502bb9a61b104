/// <summary>
/// Prop functions numbered 0 to 7 with no gaps; Max, at 8, equals the count of real members.
/// </summary>
public enum ePropFuctionType : int {
    ePropFuctionType_AddProp = 0,
    ePropFuctionType_Vacuum = 1,
    ePropFuctionType_AddEnargy = 2,
    ePropFuctionType_Boost = 3,
    ePropFuctionType_RunningShoes = 4,
    ePropFuctionType_Shield = 5,
    ePropFuctionType_AddScoreProp = 6,
    ePropFuctionType_GoldScore = 7,
    ePropFuctionType_Max = 8,
}
