/*
 * Runs a keyboard quiz fight in the first dungeon. A is the right answer and takes 20 from an
 * enemy that starts at 40; B, C or D take 20 from the player. Player health starts full for the
 * first enemy and otherwise carries over from GLOBALCONTROL, and each answer writes it back. When
 * the enemy reaches exactly 0, the shared count of enemies beaten goes up by one and is shown.
 * EnemyDefeat then plays the death animation, hides the fight UI and restores time. Player health
 * at or below 0 loads scene 6.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class samplequiz : MonoBehaviour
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

    public int enemycount;
    public int enemyprogress;

    public static bool GameIsPaused;

    public Text objective;
    public Animator shake;

    public Animator enemyoneAnim;
    public Animator playerAnim;
    void Start()
    {


        // The shared count of enemies beaten decides between fresh health and carried-over health.
        enemycount = GLOBALCONTROL.Instance.dungeonNO1enemies;

        if (enemycount == 0)
        {
            // No enemy beaten yet, so health starts at the shared maximum and the bar's maximum is
            // set to match.
            hp = GLOBALCONTROL.Instance.maxHP;
            currentHealth = hp;
            Playerhealthbar.SetMaxHealth(currentHealth);
        }

        else
        {
            currentHP = GLOBALCONTROL.Instance.currentHP;
            currentHealth = currentHP;
            // Only the bar's value is set here, so its maximum stays at whatever it was before.
            Playerhealthbar.SetHealth(currentHealth);
        }

        enemycurrentHealth = enemymaxHealth;
       

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            CorrectAnswer();
            NextQuestion();
            return;
        }

        if (Input.GetKeyDown(KeyCode.B))
        {

            WrongAnswer();
            NextQuestion();
            GameOver();
            return;
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            WrongAnswer();
            NextQuestion();
            GameOver();
            return;
        }
        if (Input.GetKeyDown(KeyCode.D))
        {

            WrongAnswer();
            NextQuestion();
            GameOver();
        }
    }

    /// <summary>
    /// Health reaching 0 or below ends the game.
    /// </summary>
    public void WrongAnswer()
    {
        // E.g. from 60, three wrong answers give 40, 20 and then 0, and the third one loads scene
        // 6.
        int damage = 20;

        currentHealth -= damage;
        currentHP -= damage;
        Playerhealthbar.SetHealth(currentHealth);
        GLOBALCONTROL.Instance.currentHP = currentHealth;

        GameOver();
        NextQuestion();
    }

    public void CorrectAnswer()
    {
        int damage = 20;

        enemycurrentHealth -= damage;
        Enemyhealthbar.SetHealth(enemycurrentHealth);
        GLOBALCONTROL.Instance.currentHP = currentHealth;
        NextQuestion();

        // Exact match: 40 minus 20 twice lands on 0.
        if (enemycurrentHealth == 0)
        {
            // Both branches raise the count by one, e.g. 0 becomes 1 and 2 becomes 3, and show the
            // new value in the objective text.
            if (enemycount == 0)
            {
                enemyprogress = 1;
                GLOBALCONTROL.Instance.dungeonNO1enemies = enemyprogress;
                objective.text = enemyprogress.ToString();
                Debug.Log("0");
            }
            if (enemycount >= 1)
            {
                // Uses the count read at Start, so the value written is one more than it was when
                // this fight began.
                int final = 1 + enemycount;
                GLOBALCONTROL.Instance.dungeonNO1enemies = final;
                objective.text = final.ToString();
                Debug.Log("1");
            }
            EnemyDIE();
        }

    }

    public void NextQuestion()
    {
        question.SetActive(true);
    }

    void GameOver()
    {
        Debug.Log(currentHealth);

        if (currentHealth <= 0)
        {
            back.SetActive(false);
            question.SetActive(false);
            SceneManager.LoadScene(6);

        }
    }

    void EnemyDIE()
    {
        Debug.Log(enemycurrentHealth);
        if (enemycurrentHealth == 0)
        {
            // The death animation runs in a coroutine, so hiding the UI waits for it instead of
            // happening at once.
            StartCoroutine(EnemyDefeat());
        }

    }

    IEnumerator IsDamage()
    {

        enemyoneAnim.SetBool("isEnemyAttacking", true);
        yield return new WaitForSeconds(0.2f);
        shake.SetBool("isDamage", true);
        yield return new WaitForSeconds(0.18f);
        playerAnim.SetBool("isDamaged", true);
        yield return new WaitForSeconds(1f);

        

        shake.SetBool("isDamage", false);
        playerAnim.SetBool("isDamaged", false);
        enemyoneAnim.SetBool("isEnemyAttacking", false);

        
    }

    IEnumerator IsAttacking()
    {

        playerAnim.SetBool("isAttacked", true);
        yield return new WaitForSeconds(0.2f);
        shake.SetBool("isDamage", true);
        yield return new WaitForSeconds(0.18f);
        enemyoneAnim.SetBool("isEnemyDamaged", true);
        yield return new WaitForSeconds(1f);


        shake.SetBool("isDamage", false);
        playerAnim.SetBool("isAttacked", false);
        enemyoneAnim.SetBool("isEnemyDamaged", false);
    }

    /// <summary>
    /// Waits in unscaled time, so a game paused at 0 still hides the fight and restores time.
    /// </summary>
    IEnumerator EnemyDefeat()
    {

            enemyoneAnim.SetBool("isEnemyDead", true);
            // Real time keeps the wait running even while timeScale is 0.
            yield return new WaitForSecondsRealtime(2.5f);
            enemyoneAnim.SetBool("isEnemyDead", false);
            EnemyUI.SetActive(false);
            back.SetActive(false);
            question.SetActive(false);
            Time.timeScale = 1f;
            GameIsPaused = false;
    }
}
