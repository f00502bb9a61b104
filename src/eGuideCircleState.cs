/// <summary>
/// Guide steps numbered 0 through 17 with no gaps. From 6 onward, each lottery kind takes three
/// values in a row: the base step, then One and More. Coin uses 6 to 8, Diamond 9 to 11, Integral
/// 12 to 14 and Enitiy 15 to 17.
/// </summary>
public enum eGuideCircleState : int {
    eGuideCircleState_Boss = 0,
    eGuideCircleState_PlayBoss = 1,
    eGuideCircleState_PlayPk = 2,
    eGuideCircleState_CheckPkFight = 3,
    eGuideCircleState_PkGotoLottery = 4,
    eGuideCircleState_Lottery = 5,
    eGuideCircleState_CoinLottery = 6,
    eGuideCircleState_OneCoinLottery = 7,
    eGuideCircleState_MoreCoinLottery = 8,
    eGuideCircleState_DiamondLottery = 9,
    eGuideCircleState_OneDiamondLottery = 10,
    eGuideCircleState_MoreDiamondLottery = 11,
    eGuideCircleState_IntegralLottery = 12,
    eGuideCircleState_OneIntegralLottery = 13,
    eGuideCircleState_MoreIntegralLottery = 14,
    eGuideCircleState_EnitiyLottery = 15,
    eGuideCircleState_OneEnitiyLottery = 16,
    eGuideCircleState_MoreEnitiyLottery = 17,
}
