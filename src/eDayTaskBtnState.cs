/// <summary>
/// Matches eAchieveBtnState value for value: Claimed 0, NotClaimed 1, FinishClaimed 2.
/// </summary>
public enum eDayTaskBtnState : int {
    eDayTaskBtnState_Claimed = 0,
    eDayTaskBtnState_NotClaimed = 1,
    eDayTaskBtnState_FinishClaimed = 2,
}
