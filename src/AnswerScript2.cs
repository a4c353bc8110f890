/*
 * Click handler for a quiz option: logs whether QuizManager2 flagged it correct, then moves on to
 * the next question either way.
 */
using UnityEngine;

public class AnswerScript2 : MonoBehaviour
{
    public bool isCorrect = false;

    public QuizManager2 quizManager2;

    public void Answer()
    {
        if (isCorrect)
        {
            Debug.Log("Correct Answer");
            quizManager2.Correct();

        }
        else
        {
            Debug.Log("Wrong Answer");

            quizManager2.Correct();
        }
    }

}
