/*
 * Runs a keyboard quiz fight. Key A is the right answer and deals 20 to an enemy that starts at
 * 40, while B, C or D deal 20 to the player. The player's health is read from GLOBALCONTROL and
 * written back there after each answer. When the enemy reaches exactly 0, the fight UI is hidden
 * and time is restored. When the player reaches 0 or below, the same happens and scene 6 is
 * loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class enemy5Question3 : MonoBehaviour
{
    public int enemymaxHealth = 40;

    public int hp;
    public int currentHP;

    public int currentHealth;
    public int enemycurrentHealth;

    public healthbar Playerhealthbar;
    public healthbar Enemyhealthbar;

    public GameObject question;
    public GameObject EnemyUI;
    public GameObject back;

    public static bool GameIsPaused;

    void Start()
    {

        // Health carries over from the shared value, so damage from earlier fights persists.
        currentHP = GLOBALCONTROL.Instance.currentHP;
        currentHealth = currentHP;

        enemycurrentHealth = enemymaxHealth;
        Playerhealthbar.SetHealth(currentHealth);

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            // Two correct answers take the enemy from 40 to 0, the exact value EnemyDIE checks
            // for.
            CorrectAnswer(20);
            EnemyDIE();
            return;
        }

        if (Input.GetKeyDown(KeyCode.B))
        {

            WrongAnswer(20);
            // Reopens the question first; GameOver hides it again if health ran out.
            NextQuestion();
            GameOver();
            return;
        }

        if (Input.GetKeyDown(KeyCode.C))
        {

            WrongAnswer(20);
            NextQuestion();
            GameOver();
            return;
        }
        if (Input.GetKeyDown(KeyCode.D))
        {

            WrongAnswer(20);
            NextQuestion();
            GameOver();

        }
    }

    void WrongAnswer(int damage)
    {

        // Both copies start equal and drop together, so the bar and the shared value agree.
        currentHealth -= damage;
        currentHP -= damage;
        Playerhealthbar.SetHealth(currentHP);
        GLOBALCONTROL.Instance.currentHP = currentHealth;
    }

    void CorrectAnswer(int damage)
    {

        enemycurrentHealth -= damage;
        Enemyhealthbar.SetHealth(enemycurrentHealth);
        GLOBALCONTROL.Instance.currentHP = currentHealth;

    }

    public void NextQuestion()
    {
        question.SetActive(true);
    }

    void GameOver()
    {
        Debug.Log(currentHealth);

        // Checks for 0 or below, so health need not fall in steps that land on 0 (a start of 30
        // ends at -10).
        if (currentHealth <= 0)
        {
            back.SetActive(false);
            question.SetActive(false);
            EnemyDefeat();

            SceneManager.LoadScene(6);
        }
    }

    void EnemyDIE()
    {
        
        Debug.Log(enemycurrentHealth);
        // Requires exactly 0; with 40 health and 20 damage per hit, the enemy lands on it after
        // two hits.
        if (enemycurrentHealth == 0)
        {
            back.SetActive(false);
            question.SetActive(false);

            EnemyDefeat();
        }

    }
    void EnemyDefeat()
    {
        EnemyUI.SetActive(false);
        // Restores normal time speed and clears the pause flag, which is static and so shared by
        // every instance.
        Time.timeScale = 1f;
        GameIsPaused = false;
    }

}
