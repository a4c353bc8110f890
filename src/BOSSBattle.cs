/*
 * Runs a boss quiz battle. Start reads the enemy count and player HP from GLOBALCONTROL, shuffles
 * the question panels and shows the first one. UI buttons call CorrectAnswer or WrongAnswer; each
 * changes one side's health, plays a sound and an animation coroutine, then calls NextQuestion to
 * move along the shuffled order. Player HP is written back to GLOBALCONTROL.maxHP, and Update
 * watches the boss health so the death sequence starts once it reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using Pathfinding;

public class BOSSBattle : MonoBehaviour
{
    public AudioSource playerAttackSfx, enemyAttackSfx;
    public EnemyTracker enemyTracker;

    public GameObject[] questions;
    public GameObject questionUI;
    /// <summary>
    /// A permutation of indexes into questions; currentQuestion is the position in it, so
    /// questions[questionOrder[currentQuestion]] is the panel on screen.
    /// </summary>
    private int[] questionOrder;
    /// <summary>
    /// True for each question not yet shown; NextQuestion clears the flag of the panel it leaves.
    /// </summary>
    private bool[] questionEnabled;
    public int currentQuestion;

    //Player
    public int currentHP;
    public healthbar Playerhealthbar;

    //Enemy
    public int enemycurrentHealth;
    public healthbar Enemyhealthbar;

    public GameObject EnemyUI;
    public GameObject back;
    /// <summary>
    /// Serves as the boss's current health: it starts at 200 and drops 20 per correct answer, so
    /// ten correct answers bring it to 0.
    /// </summary>
    public int enemymaxHealth = 200;




    public int enemycount;
    public int enemyprogress;
    public static bool GameIsPaused;

    //for OBJECTIVE UI
    public Text objective;

    //ANIMATOR

    public Animator shake;
    public Animator enemyoneAnim;
    public Animator playerAnim;

    public int enemyhealth;

    private int current;
    private int enemy;
    private List<int> unansweredQuestions;

    void Start()
    {
        // Copied once here; GetDefeatedEnemies returns this copy.
        enemycount = GLOBALCONTROL.Instance.dungeonNO1enemies;
        currentHP = GLOBALCONTROL.Instance.maxHP;
        // Needs an object named GameMaster with an EnemyTracker in the scene, or later calls fail.
        enemyTracker = GameObject.Find("GameMaster").GetComponent<EnemyTracker>();
        Enemyhealthbar.SetMaxHealth(enemymaxHealth);

        //if the hp of the player is less than 100 then maintain the hp of the player 
        if (currentHP < 100)
        {
            // For example, 60 HP carried over sets the bar to 60 without changing its maximum; 100
            // or more resets the maximum to that value.
            Playerhealthbar.SetHealth(currentHP);
            //intialize hp of player based from GLOBALSTATE
        }
        else
        {
            Playerhealthbar.SetMaxHealth(currentHP);
            //intialize hp of player based from GLOBALSTATE
        }

        
            // Indexes 0 to 3 directly, so questions needs at least four entries.
            questions[0].SetActive(true);
            questions[1].SetActive(false);
            questions[2].SetActive(false);
            questions[3].SetActive(false);
        
        //All questions will only appear once.
        questionEnabled = new bool[questions.Length];
        for (int i = 0; i < questions.Length; i++)
        {
            questionEnabled[i] = true;
        }

        // generate a random order for questions to appear
        questionOrder = RandomizeQuestionOrder();
        // Hides the panel shown above and shows the first shuffled one; if the shuffle puts 0
        // first, panel 0 comes back on.
        questions[0].SetActive(false);
        questions[questionOrder[currentQuestion]].SetActive(true);
    }

    void Update()
    {
        // Checked every frame, so the death sequence also begins when health reaches zero through
        // CorrectAnswer.
        if (enemymaxHealth <= 0)
        {
            EnemyDIE();
        }
    }

    public void WrongAnswer()
    {
        enemyAttackSfx.Play();
        currentHP -= 20;
        Playerhealthbar.SetHealth(currentHP);
        // Stored globally so the HP carries into later scenes and GameOver can read it.
        GLOBALCONTROL.Instance.maxHP = currentHP;
        StartCoroutine(EnemyAttacked());
        NextQuestion();
        // Loads the game-over scene once maxHP is 0 or below, for example 100 after five wrong
        // answers.
        GameOver();
    }

    public void CorrectAnswer()
    {
        // A defeated boss takes no more hits during its death animation, so it is counted once.
        if (enemymaxHealth <= 0) return;
        playerAttackSfx.Play();
        enemymaxHealth -= 20;
        Enemyhealthbar.SetHealth(enemymaxHealth);
        StartCoroutine(PlayerAttacked());
        // Only the hit that takes health to 0 or below gets here, and the guard above blocks
        // further hits, so the tracker is told once.
        if (enemymaxHealth <= 0)
        {
            enemyTracker.Add_DefeatedEnemy();
        }
        NextQuestion();
    }

    public void NextQuestion()
    {
        questions[questionOrder[currentQuestion]].SetActive(false);
        questionEnabled[questionOrder[currentQuestion]] = false;
        currentQuestion++;

        // After the last question both panels close, even if the boss still has health left.
        if (currentQuestion >= questions.Length)
        {
            Debug.Log("No more questions");
            EnemyUI.SetActive(false);
            questionUI.SetActive(false);
        }
        else
        {
            questions[questionOrder[currentQuestion]].SetActive(true);
        }
    }

    private void EndQuestion()
    {
        for (int i = 0; i < questions.Length; i++)
        {
            questions[i].SetActive(false);
        }
        questionUI.SetActive(false);
        EnemyUI.SetActive(false);
    }

    /// <summary>
    /// Collects the enabled indexes, then does a Fisher–Yates shuffle. The integer Random.Range
    /// excludes its maximum, so for 4 questions step 0 swaps with a slot from 0 to 3, step 1 with a
    /// slot from 1 to 3, and so on.
    /// </summary>
    private int[] RandomizeQuestionOrder()
    {
        int[] order = new int[questions.Length];
        int j = 0;
        for (int i = 0; i < questionEnabled.Length; i++)
        {
            if (questionEnabled[i])
            {
                order[j] = i;
                j++;
            }
        }
        for (int i = 0; i < order.Length; i++)
        {
            int temp = order[i];
            int randomIndex = UnityEngine.Random.Range(i, order.Length);
            order[i] = order[randomIndex];
            order[randomIndex] = temp;
        }
        return order;
    }




    /// <summary>
    /// Reads the global value, which WrongAnswer has just set to currentHP.
    /// </summary>
    public void GameOver()
    {
        //if hp is 0 then get eliminated

        if(GLOBALCONTROL.Instance.maxHP <= 0)
        {
            SceneManager.LoadScene("GameOverLvlOne");
        }
    }

    //Boss Defeat

    public void EnemyDIE()
    {
        //if hp is 0 then wholly disable everything + call EnemyDefeated function so that pollywog will disappear
        if(enemymaxHealth <= 0)
        {
            StartCoroutine(EnemyDefeated());
        } 

    }

    /// <summary>
    /// Returns the enemy count read in Start; nothing in this class changes it.
    /// </summary>
    public int GetDefeatedEnemies()
    {
        return enemycount;
    }   

    #region DAMAGE/Defeat
    /// <summary>
    /// Plays in about 1.38 seconds: attack, shake after 0.2 s, player hit after 0.18 s more, and
    /// every flag cleared after another second.
    /// </summary>
    private IEnumerator EnemyAttacked()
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

    private IEnumerator PlayerAttacked()
    {
        playerAnim.SetBool("isAttacking", true);

        yield return new WaitForSeconds(0.2f);
        shake.SetBool("isDamage", true);

        yield return new WaitForSeconds(0.18f);
        enemyoneAnim.SetBool("isEnemyDamaged", true);

        yield return new WaitForSeconds(1f);
        shake.SetBool("isDamage", false);
        playerAnim.SetBool("isAttacking", false);
        enemyoneAnim.SetBool("isEnemyDamaged", false);
    }

    /// <summary>
    /// Waits 2.5 s for the death animation, then hides the boss UI and this object, which also
    /// stops its coroutines, and unpauses time.
    /// </summary>
    private IEnumerator EnemyDefeated()
    {
        enemyoneAnim.SetBool("isEnemyDead", true);
        yield return new WaitForSeconds(2.5f);
        enemyoneAnim.SetBool("isEnemyDead", false);
        EnemyUI.SetActive(false);
        gameObject.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }
    #endregion
}
