/// <summary>
/// Daily task kinds numbered 1 through 17 with no gaps. No member has 0, so the type's default
/// value names none of them. SingGame kinds sit at 1 to 6, and at 13 for AnswerQuestion.
/// </summary>
public enum eDayTaskType : int {
    eDayTaskType_SingGameScore = 1,
    eDayTaskType_SingGameCoin = 2,
    eDayTaskType_SingGameDistance = 3,
    eDayTaskType_SingTearCard = 4,
    eDayTaskType_SingGameGemBox = 5,
    eDayTaskType_SingGameUseProp = 6,
    eDayTaskType_PlayNomalGame = 7,
    eDayTaskType_GameUseProp = 8,
    eDayTaskType_GameCoin = 9,
    eDayTaskType_GameScore = 10,
    eDayTaskType_GameDistance = 11,
    eDayTaskType_GameTearCard = 12,
    eDayTaskType_SingGameAnswerQuestion = 13,
    eDayTaskType_GameAnswerQuestion = 14,
    eDayTaskType_PlayFubenGame = 15,
    eDayTaskType_OneRoundJumpFromBull = 16,
    eDayTaskType_JumpFromBull = 17,
}
