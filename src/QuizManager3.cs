/*
 * Runs a quiz round for AnswerScript3 buttons: draws a random question from QnA, labels each
 * option with its answer and flags the correct one. Correct removes the shown question before
 * drawing again, so none repeats; once the list is empty the pause and enemy panels close and
 * timeScale returns to 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class QuizManager3 : MonoBehaviour
{
    public List<QuestionAndAnswe3> QnA;
    public GameObject[] options;
    public int currentQuestions;
    public Animator transition;

	public static bool GameIsPaused = false;
	public GameObject PauseMenuUI;
	public GameObject EnemyUI;


    public Text QuestionTxt;

    

    private void Start()
    {
        GenerateQuestion();
    }

    public void GameOver()
    {
    }

    public void Correct()
    {
        QnA.RemoveAt(currentQuestions);
        GenerateQuestion();
    }
    void GenerateQuestion()
    {
        if (QnA.Count > 0)
        {
            // Exclusive int bound, so the index falls in 0 to Count - 1.
            currentQuestions = Random.Range(0, QnA.Count);

            QuestionTxt.text = QnA[currentQuestions].Question;
            SetAnswer();
        }
        else
        {
            Debug.Log("Enemy have out of moves");
			Resume();
			EnemyDefeat();
        }
    }

    public void EnemyDefeat()
	{
        EnemyUI.SetActive(false);
		Time.timeScale=1f;
		GameIsPaused = false;
	}
	public void Resume()
	{
        PauseMenuUI.SetActive(false);
		Time.timeScale=1f;
		GameIsPaused = false;
	}
    void SetAnswer()
    {
        for (int a = 0; a < options.Length; a++)
        {
            // Reset every option so only the new question's answer is flagged; labels live on each
            // button's first child.
            options[a].GetComponent<AnswerScript3>().isCorrect = false;
            options[a].transform.GetChild(0).GetComponent<Text>().text = 
            QnA[currentQuestions].Answers[a];

            // The stored answer is 1-based: a value of 4 flags options[3].
            if (QnA[currentQuestions].CorrectAnswer == a + 1)
            {
                options[a].GetComponent<AnswerScript3>().isCorrect = true;
                
            }
        }
    }

}
