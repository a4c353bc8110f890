/*
 * Runs a quiz fight against a 40-health enemy, reading the player's health and the defeated-enemy
 * counter from GLOBALCONTROL. Key A deals 20 to the enemy, and B, C or D deal 20 to the player and
 * save it. After any answer the question reopens, then a defeat check may close it again: an enemy
 * at exactly 0 adds one to the counter and the objective text, and a player at 0 or below also
 * loads build index 6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Quiz fight whose kill adds one to the shared counter and shows it on the objective text.
/// </summary>
public class enemy4Question3 : MonoBehaviour
{

    public int hp;
    public int currentHP;
    public int currentHealth, enemycurrentHealth;
    public healthbar Playerhealthbar, Enemyhealthbar;
    public GameObject question, EnemyUI, back;
    public int enemymaxHealth = 40;
    public static bool GameIsPaused = false;
    public int enemycount, enemyprogress;
    public Text objective;

    void Start()
    {

        // Read once, so the kill stores this value plus one.
        enemycount = GLOBALCONTROL.Instance.dungeonNO1enemies;
        currentHP = GLOBALCONTROL.Instance.currentHP;
        currentHealth = currentHP;
        enemycurrentHealth = enemymaxHealth;
        Playerhealthbar.SetHealth(currentHealth);

    }

    void Update()
    {
        //set control for Choices
        if (Input.GetKeyDown(KeyCode.A))
        {
            // NextQuestion must precede EnemyDIE, or the question hidden for a defeated enemy
            // would be opened again.
            CorrectAnswer(20);
            NextQuestion();
            EnemyDIE();
        }
        else if (Input.GetKeyDown(KeyCode.B))
        {
            // GameOver follows NextQuestion so that its hiding of the question stands when health
            // is gone.
            WrongAnswer(20);
            NextQuestion();
            GameOver();
        }
        else if (Input.GetKeyDown(KeyCode.C))
        {
            WrongAnswer(20);
            NextQuestion();
            GameOver();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            WrongAnswer(20);
            NextQuestion();
            GameOver();
        }
    }

    //Decreases Health Bar for Wrong Choice
    private void WrongAnswer(int damage)
    {
        currentHealth -= damage;
        currentHP -= damage;
        Playerhealthbar.SetHealth(currentHP);
        GLOBALCONTROL.Instance.currentHP = currentHealth;
    }

    //Decreases Enemy Health Bar for Correct Choice
    private void CorrectAnswer(int damage)
    {
        // 40, then 20, then 0: the second correct answer triggers the count below.
        enemycurrentHealth -= damage;
        Enemyhealthbar.SetHealth(enemycurrentHealth);
        GLOBALCONTROL.Instance.currentHP = currentHealth;

        //for counting enemies

        if (enemycurrentHealth == 0)
        {
            enemyprogress = 1;
            // The counter read in Start plus this kill.
            int counterenemy = enemycount + enemyprogress;
            // With 0 read at Start, the counter and the objective text become 1.
            GLOBALCONTROL.Instance.dungeonNO1enemies = counterenemy;
            objective.text = counterenemy.ToString();
        }

    }

    public void NextQuestion()
    {
        question.SetActive(true);

    }

    //Sets Player Dead
    private void GameOver()
    {
        Debug.Log(currentHealth);
        // 0 or below loads scene 6.
        if (currentHealth <= 0)
        {
            // With 50 at Start, wrong answers give 30, 10, then -10, and the third reaches this
            // branch.
            back.SetActive(false);
            question.SetActive(false);
            // Time scale carries over between scenes, so it is set back to 1 before the load.
            EnemyDefeat();
            SceneManager.LoadScene(6);
        }
    }


    private void EnemyDIE()
    {
        Debug.Log(enemycurrentHealth);
        if (enemycurrentHealth == 0)
        {
            // Hides the back and question objects before EnemyDefeat closes the enemy UI.
            back.SetActive(false);
            question.SetActive(false);
            EnemyDefeat();


        }

    }

    private void EnemyDefeat()
    {

        EnemyUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }
}
