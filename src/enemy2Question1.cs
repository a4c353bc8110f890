/*
 * Runs one quiz fight against a 40-health enemy, starting from the player's health and the
 * defeated-enemy counter held by GLOBALCONTROL. Each frame a key picks an answer: A hits the enemy
 * for 20, while B, C and D each cost the player 20, which is written back to GLOBALCONTROL. When
 * the enemy lands on 0, the counter and the objective text go up by one and the question UI closes
 * with time scale set to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class enemy2Question1 : MonoBehaviour
{
    public int hp;
    public int currentHP;
    /// <summary>
    /// currentHealth and currentHP start equal, and only WrongAnswer changes them, both by the same
    /// amount, so they stay equal.
    /// </summary>
    public int currentHealth, enemycurrentHealth;
    public healthbar Playerhealthbar, Enemyhealthbar;
    public GameObject question, EnemyUI, back;
    public int enemymaxHealth = 40, enemycount, enemyprogress;
    /// <summary>
    /// Static, so every instance of this class shares one flag.
    /// </summary>
    public static bool GameIsPaused = false;
    public Text objective;

    void Start()
    {
        // Read for counting; the kill adds one to it.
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
            // CorrectAnswer runs first because EnemyDIE reads the health it has just lowered, e.g.
            // 20 to 0 on the second A.
            CorrectAnswer(20);
            EnemyDIE();
        }
        else if (Input.GetKeyDown(KeyCode.B))
        {
            WrongAnswer(20);
        }
        else if (Input.GetKeyDown(KeyCode.C))
        {
            // C and D also reopen the question object, while B only costs health.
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
        // Two correct answers take 40 to 20 to 0. A third gives -20, so the exact-0 checks here
        // and in EnemyDIE pass only once.
        enemycurrentHealth -= damage;
        Enemyhealthbar.SetHealth(enemycurrentHealth);
        Playerhealthbar.SetHealth(currentHP);


        //for counting enemies

        if (enemycurrentHealth == 0)
        {

            // Adds one to the shared defeated count read at Start.
            enemyprogress = enemycount + 1;
            // With 2 read at Start, the shared counter and the objective text both become 3.
            GLOBALCONTROL.Instance.dungeonNO1enemies = enemyprogress;
            objective.text = enemyprogress.ToString();
            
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
        // Matches exactly 0 only, and then loads build index 1.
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
