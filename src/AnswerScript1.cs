/*
 * Click handler for a quiz option: logs whether QuizManager1 flagged it correct, then advances to
 * the next question either way.
 */
using UnityEngine;

public class AnswerScript1 : MonoBehaviour
{
    public bool isCorrect = false;

    public QuizManager1 quizManager1;

    public void Answer()
    {
        if (isCorrect)
        {
            Debug.Log("Correct Answer");
            quizManager1.Correct();

        }
        else
        {
            Debug.Log("Wrong Answer");

            quizManager1.Correct();
        }
    }

}
