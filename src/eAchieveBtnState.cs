/// <summary>
/// Claimed is 0, the default; NotClaimed is 1 and FinishClaimed is 2.
/// </summary>
public enum eAchieveBtnState : int {
    eAchieveBtnState_Claimed = 0,
    eAchieveBtnState_NotClaimed = 1,
    eAchieveBtnState_FinishClaimed = 2,
}
