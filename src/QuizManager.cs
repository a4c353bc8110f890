/*
 * Runs a quiz round: shows a random question from QnA, writes its answers onto the option buttons
 * and flags the right one on its AnswerScript. Correct removes the shown question and draws
 * another, so none repeats; once QnA is empty it closes the pause and enemy panels and sets
 * timeScale back to 1. Each question drawn also costs 15 health on the bar.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class QuizManager : MonoBehaviour
{
    public List<QuestionAndAnswer> QnA;
    public GameObject[] options;
    public int currentQuestions;
    public Animator transition;

	public static bool GameIsPaused = false;
	public GameObject PauseMenuUI;
	public GameObject EnemyUI;


    public Text QuestionTxt;


    public int maxHealth = 100;
    public int currentHealth;
    public healthbar healthbar;

    public void Start()
    {
        // The first question is drawn before health is set, so its 15 damage takes the unset 0 to
        // -15 and is then overwritten by the refill to 100; later questions go 100, 85, 70.
        GenerateQuestion();
        currentHealth = maxHealth;
        healthbar.SetMaxHealth(maxHealth);

    }

    public void GameOver()
    {
    }

    void TakeDamage(int damage)
    {
        currentHealth -= damage;

		healthbar.SetHealth(currentHealth);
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
            // The int overload excludes the upper bound, giving 0 to Count - 1.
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
            // Each option is cleared first so only the current question's answer stays flagged; a
            // button's label is the Text on its first child.
            options[a].GetComponent<AnswerScript>().isCorrect = false;
            options[a].transform.GetChild(0).GetComponent<Text>().text = 
            QnA[currentQuestions].Answers[a];

            // CorrectAnswer counts from 1: a value of 2 flags options[1].
            if (QnA[currentQuestions].CorrectAnswer == a + 1)
            {
                options[a].GetComponent<AnswerScript>().isCorrect = true;
                TakeDamage(15);
            }
        }
    }



}
