using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Quiz fight that loads scene index 6 when player health hits 0 or below.
/// </summary>
public class enemy3Question3 : MonoBehaviour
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

        // Shared health carries in from earlier fights.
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
            // Enemy at 40 health falls to 0 after two 20-damage correct answers.
            CorrectAnswer(20);
            EnemyDIE();
        }
        else if (Input.GetKeyDown(KeyCode.B))
        {
            WrongAnswer(20);
            NextQuestion();
            // Checked after damage so the answer reaching 0 ends the game at once.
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
        // Written immediately so the loss persists into later scenes.
        GLOBALCONTROL.Instance.currentHP = currentHealth;
    }

    //Decreases Enemy Health Bar for Correct Choice
    private void CorrectAnswer(int damage)
    {
        enemycurrentHealth -= damage;
        Enemyhealthbar.SetHealth(enemycurrentHealth);
        // Keeps shared health in sync; this class does not count kills.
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
        // 0 or below, so a starting health not divisible by 20 still matches.
        if (currentHealth <= 0)
        {
            back.SetActive(false);
            question.SetActive(false);
            // Unpauses before loading the next scene.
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
