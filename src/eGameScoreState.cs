/// <summary>
/// AddHp 0 is the default, followed by SubHp 1 and AddScore 2.
/// </summary>
public enum eGameScoreState : int {
    eGameScoreState_AddHp = 0,
    eGameScoreState_SubHp = 1,
    eGameScoreState_AddScore = 2,
}
