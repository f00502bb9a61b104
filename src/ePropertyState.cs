/// <summary>
/// Nor is 0; the other values fall into two groups, 11 to 14 and 21 to 23.
/// </summary>
public enum ePropertyState : int {
    ePropertyState_nor = 0,
    ePropertyState_hp = 11,
    ePropertyState_coin = 12,
    ePropertyState_score = 13,
    ePropertyState_sprintAddRate = 14,
    ePropertyState_attkSpeed = 21,
    ePropertyState_attk = 22,
    ePropertyState_scoreAdd = 23,
}
