/*
 * Click handler for a quiz option: logs whether QuizManager3 flagged it correct, then moves on to
 * the next question in both cases.
 */
using UnityEngine;

public class AnswerScript3 : MonoBehaviour
{
    public bool isCorrect = false;

    public QuizManager3 quizManager3;

    public void Answer()
    {
        if (isCorrect)
        {
            Debug.Log("Correct Answer");
            quizManager3.Correct();

        }
        else
        {
            Debug.Log("Wrong Answer");

            quizManager3.Correct();
        }
    }

}
