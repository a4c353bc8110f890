/*
 * Runs a quiz round for AnswerScript1 buttons: shows a random question from QnA, writes its
 * answers onto the option labels and flags the correct button. Correct drops the shown question
 * and draws another, so each appears once; when none remain the pause and enemy panels close and
 * time runs at normal speed again. A health bar is filled to its maximum at start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class QuizManager1 : MonoBehaviour
{
    public List<QuestionAndAnswer1> QnA;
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
    private void Start()
    {
        GenerateQuestion();
        // Drawing a question here touches no health, so setting it after the draw is harmless.
        currentHealth = maxHealth;
        healthbar.SetMaxHealth(maxHealth);
  
    }

    void TakeDamage(int damage)
    {
        currentHealth -= damage;

		healthbar.SetHealth(currentHealth);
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
                // Exclusive upper bound: an index from 0 to Count - 1.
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

	/// <summary>
	/// Like EnemyDefeat, this restores timeScale to 1 and clears the static pause flag shared by
	/// all QuizManager1 instances.
	/// </summary>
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
            // Cleared before the check below so a button flagged for the previous question loses
            // that flag.
            options[a].GetComponent<AnswerScript1>().isCorrect = false;
            options[a].transform.GetChild(0).GetComponent<Text>().text = 
            QnA[currentQuestions].Answers[a];

            // CorrectAnswer is 1-based, so 3 flags options[2]; Answers must have at least as many
            // entries as options or the indexing above throws.
            if (QnA[currentQuestions].CorrectAnswer == a + 1)
            {
                options[a].GetComponent<AnswerScript1>().isCorrect = true;
                
            }
        }
    }


}
