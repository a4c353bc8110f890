/*
 * Runs a quiz fight with a 40-health enemy, seeded at Start from the player's health and the
 * defeated-enemy counter in GLOBALCONTROL. A deals 20 to the enemy, and B, C or D deal 20 to the
 * player and save the result to GLOBALCONTROL. An enemy at exactly 0 adds one to the shared
 * counter and closes the question UI, setting time scale to 1 and clearing the pause flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy2Question3 : MonoBehaviour
{
    public int hp;
    public int currentHP;
    /// <summary>
    /// Both player health fields begin at the global value and fall by the same 20, so they stay
    /// equal.
    /// </summary>
    public int currentHealth, enemycurrentHealth;
    public healthbar Playerhealthbar, Enemyhealthbar;
    public GameObject question, EnemyUI, back;
    public int enemymaxHealth = 40, enemycount, enemyprogress;
    public static bool GameIsPaused = false;


    void Start()
    {

        // Later kills in this fight write this value plus one, e.g. 1 read here becomes 2.
        enemycount = GLOBALCONTROL.Instance.dungeonNO1enemies;
        currentHP = GLOBALCONTROL.Instance.currentHP;
        currentHealth = currentHP;
        enemycurrentHealth = enemymaxHealth;
        Playerhealthbar.SetHealth(currentHealth);

    }

    // Update is called once per frame
    void Update()
    {
        //set control for Choices
        if (Input.GetKeyDown(KeyCode.A))
        {
            // EnemyDIE sees the health CorrectAnswer has just lowered, so the second A closes the
            // fight.
            CorrectAnswer(20);
            EnemyDIE();
        }
        else if (Input.GetKeyDown(KeyCode.B))
        {
            WrongAnswer(20);
        }
        else if (Input.GetKeyDown(KeyCode.C))
        {
            // Wrong answers C and D also set the question object active again.
            WrongAnswer(20);
            NextQuestion();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            WrongAnswer(20);
            NextQuestion();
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
        // Each correct answer takes 20, so 40 reaches 0 after two of them.
        enemycurrentHealth -= damage;
        Enemyhealthbar.SetHealth(enemycurrentHealth);
        Playerhealthbar.SetHealth(currentHP);
        // Saves player health, which a correct answer leaves unchanged.
        GLOBALCONTROL.Instance.currentHP = currentHealth;

        //for counting enemies

        if (enemycurrentHealth == 0)
        {

            enemyprogress = enemycount + 1;
            // Adds one to the shared counter read at Start.
            GLOBALCONTROL.Instance.dungeonNO1enemies = enemyprogress;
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
        // Only an exact 0 loads build index 1.
        if (currentHealth == 0)
        {
            SceneManager.LoadScene(1);
        }
    }

    
    private void EnemyDIE()
    {
        Debug.Log(enemycurrentHealth);
        if (enemycurrentHealth == 0)
        {
            // Hides the back and question objects, then EnemyDefeat hides the enemy UI.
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
