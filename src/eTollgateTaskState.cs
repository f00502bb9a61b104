/// <summary>
/// Starts at 1, so 0 names none; the order FinishClaimed, NotClaimed, Claimed differs from
/// eAchieveBtnState's.
/// </summary>
public enum eTollgateTaskState : int {
    eTollgateTaskState_FinishClaimed = 1,
    eTollgateTaskState_NotClaimed = 2,
    eTollgateTaskState_Claimed = 3,
}
