using UnityEngine;

/// <summary>
/// The quiz's answer object inside the ice block.
/// </summary>
public class QuizAnswerObjectWithIce : MonoBehaviour
{
    public void setAnswerObjectType(int answerObjectType)
    {
        throw new System.NotImplementedException();
    }
}
