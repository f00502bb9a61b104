/*
 * Quiz question: its text, the right answer value, score, energy and gold rewards, and an answer
 * object type.
 */
using UnityEngine;

public class QuizConfigData
{
    public int quizID;

    public string quizText;

    public int rightAnswer;

    public int scoreReward;

    public int energeReward;

    public int goldReward;

    public int AnswerObjectType;
}
