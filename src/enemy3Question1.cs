/*
 * Runs a quiz fight that pauses the game on Start by setting time scale to 0, using the player's
 * health from GLOBALCONTROL and a 40-health enemy. Key A hits the enemy for 20, while B, C and D
 * each cost the player 20, reopen the question and then check for defeat. Either side ending the
 * fight hides the question UI and sets time scale back to 1; a player at 0 or below also loads
 * build index 6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy3Question1 : MonoBehaviour

{
    public int hp;
    public int currentHP;
    public int currentHealth, enemycurrentHealth;
    public healthbar Playerhealthbar, Enemyhealthbar;
    public GameObject question, EnemyUI, back;
    public int enemymaxHealth = 40;
    public static bool GameIsPaused = false;


    void Start()
    {
        // Health comes from GLOBALCONTROL through hp into currentHealth, which drives the bar and
        // the defeat check.
        hp = GLOBALCONTROL.Instance.currentHP;
        currentHealth = hp;
        enemycurrentHealth = enemymaxHealth;
        Playerhealthbar.SetMaxHealth(currentHealth);
        // Update still runs at time scale 0, so the answer keys keep working while the game is
        // paused.
        Time.timeScale = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        //set control for Choices
        if (Input.GetKeyDown(KeyCode.A))
        {
            CorrectAnswer(20);
            EnemyDIE();
        }
        else if (Input.GetKeyDown(KeyCode.B))
        {
            // GameOver runs after NextQuestion, so its hiding of the question wins once health
            // reaches 0.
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
        Playerhealthbar.SetHealth(currentHealth);
        GLOBALCONTROL.Instance.currentHP = currentHealth;
    }

    //Decreases Enemy Health Bar for Correct Choice
    private void CorrectAnswer(int damage)
    {
        enemycurrentHealth -= damage;
        Enemyhealthbar.SetHealth(enemycurrentHealth);
        // Writes back player health, which a correct answer leaves unchanged.
        GLOBALCONTROL.Instance.currentHP = currentHealth;
    }

    public void NextQuestion()
    {
        question.SetActive(true);

    }

    //Sets Player Dead
    private void GameOver()
    {

        Debug.Log(currentHealth);
        // 0 or below, so a starting health off the 20-step still ends the game.
        if (currentHealth <= 0)
        {
            back.SetActive(false);
            question.SetActive(false);
            // EnemyDefeat runs before the load because time scale carries over between scenes and
            // would otherwise stay 0.
            EnemyDefeat();
            SceneManager.LoadScene(6);
            
        }
    }

    private void EnemyDIE()
    {
        Debug.Log(enemycurrentHealth);
        // Exactly 0 is reached on the second correct answer: 40, then 20, then 0.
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
