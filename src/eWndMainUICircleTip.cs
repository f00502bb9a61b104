/// <summary>
/// Tips numbered 0 to 2; Max, at 3, equals their count.
/// </summary>
public enum eWndMainUICircleTip : int {
    eWndMainUICircleTip_Boss = 0,
    eWndMainUICircleTip_Lottery = 1,
    eWndMainUICircleTip_EntityLottery = 2,
    eWndMainUICircleTip_Max = 3,
}
