using UnityEngine;

/// <summary>
/// The quiz's answer object inside the ice block: one child a kind, shown by the answer's type
/// (its child index).
/// </summary>
public class QuizAnswerObjectWithIce : MonoBehaviour
{
    public void setAnswerObjectType(int answerObjectType)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i == answerObjectType);
        }
    }
}
