/// <summary>
/// Kinds of achievement, numbered 0 through 21 with no gaps, with Nor at 0. Several kinds come as a
/// SingGame form and a later unprefixed or Get form, such as SingGameCoinCount (2) and GetCoinCount
/// (10). OneRoundJumpFromBullCount (20) likewise sits beside JumpFromBullCount (21).
/// </summary>
public enum eAchievementType : int {
    eAchievementType_Nor = 0,
    eAchievementType_SingGameScoreCount = 1,
    eAchievementType_SingGameCoinCount = 2,
    eAchievementType_SingGameDistanceCount = 3,
    eAchievementType_SingGameTearCard = 4,
    eAchievementType_SingGameGemBox = 5,
    eAchievementType_CharacterCount = 6,
    eAchievementType_PvPCount = 7,
    eAchievementType_NomalPlayGameCount = 8,
    eAchievementType_UsePropCount = 9,
    eAchievementType_GetCoinCount = 10,
    eAchievementType_GetScoreCount = 11,
    eAchievementType_GetDistanceCount = 12,
    eAchievementType_GetTearCard = 13,
    eAchievementType_GetGameGemBox = 14,
    eAchievementType_PlayFubenGameCount = 15,
    eAchievementType_SingGameAnswerQuestion = 16,
    eAchievementType_GameAnswerQuestion = 17,
    eAchievementType_GameLevelStarCount = 18,
    eAchievementType_PlayBossGameCount = 19,
    eAchievementType_OneRoundJumpFromBullCount = 20,
    eAchievementType_JumpFromBullCount = 21,
}
