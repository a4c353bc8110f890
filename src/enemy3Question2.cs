using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Quiz fight that loads scene index 6 when player health reaches 0 or below.
/// </summary>
public class enemy3Question2 : MonoBehaviour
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

        // Shared health carried from earlier fights.
        currentHP = GLOBALCONTROL.Instance.currentHP;
        currentHealth = currentHP;
        enemycurrentHealth = enemymaxHealth;
        // Both fields start at the shared value and fall together.
        Playerhealthbar.SetHealth(currentHealth);

    }

    // Update is called once per frame
    void Update()
    {
        //set control for Choices
        if (Input.GetKeyDown(KeyCode.A))
        {
            // Two correct answers at 20 damage take enemy health from 40 to 0.
            CorrectAnswer(20);
            EnemyDIE();
        }
        else if (Input.GetKeyDown(KeyCode.B))
        {
            WrongAnswer(20);
            NextQuestion();
            // Runs after WrongAnswer so the killing answer is caught right away.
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
        // Stored at once so a scene change keeps the loss.
        GLOBALCONTROL.Instance.currentHP = currentHealth;
    }

    //Decreases Enemy Health Bar for Correct Choice
    private void CorrectAnswer(int damage)
    {
        enemycurrentHealth -= damage;
        Enemyhealthbar.SetHealth(enemycurrentHealth);
        // Syncs unchanged player health; no kill counting here.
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
        // 0 or below triggers, so starting health off the 20-step cannot skip it.
        if (currentHealth <= 0)
        {
            back.SetActive(false);
            question.SetActive(false);
            // Restores time before the scene load.
            EnemyDefeat();
            SceneManager.LoadScene(6);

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
