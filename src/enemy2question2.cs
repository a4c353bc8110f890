/*
 * Runs a quiz fight against a 40-health enemy, taking the player's health and the defeated-enemy
 * counter from GLOBALCONTROL at Start. Key A is the correct answer and takes 20 from the enemy,
 * while B, C and D each take 20 from the player and push the new health back to GLOBALCONTROL.
 * When the enemy reaches exactly 0, the shared counter rises by one and the question UI closes
 * with time scale reset to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy2Question2 : MonoBehaviour
{
    public int hp;
    public int currentHP;
    /// <summary>
    /// currentHealth and currentHP start from the same global value and drop together, so they hold
    /// the same number.
    /// </summary>
    public int currentHealth, enemycurrentHealth;
    public healthbar Playerhealthbar, Enemyhealthbar;
    public GameObject question, EnemyUI, back;
    public int enemymaxHealth = 40, enemycount, enemyprogress;
    public static bool GameIsPaused = false;


    void Start()
    {

        // Read once here, so a counter of 3 at Start is written back as 4 on the kill.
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
            // The enemy's health must drop before EnemyDIE checks it for 0.
            CorrectAnswer(20);
            EnemyDIE();
        }
        else if (Input.GetKeyDown(KeyCode.B))
        {
            WrongAnswer(20);
        }
        else if (Input.GetKeyDown(KeyCode.C))
        {
            // C and D reopen the question object after the health loss; B does not.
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
        enemycurrentHealth -= damage;
        Enemyhealthbar.SetHealth(enemycurrentHealth);
        Playerhealthbar.SetHealth(currentHP);
        // Only WrongAnswer lowers player health, so this writes back the unchanged value.
        GLOBALCONTROL.Instance.currentHP = currentHealth;

        //for counting enemies

        if (enemycurrentHealth == 0)
        {

            // 40 drops to 20 and then to 0 on the second correct answer. A third answer gives -20
            // and skips this block, so the counter rises once.
            enemyprogress = enemycount + 1;
            // Adds one to the counter read at Start.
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
        // Loads build index 1 only when health is exactly 0.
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
