/*
 * Runs a timed question battle against one training enemy. Each question has 60 seconds; a correct
 * answer deals 20 damage to the enemy, and a wrong answer or a timeout takes 20 from the player's
 * shared health. Questions appear one at a time in a shuffled order and each is used once. When
 * they run out, the battle UI closes and a flee option appears. Health lives in the shared global
 * value, so GameOver reads it there to respawn the player, and a coroutine plays the enemy's death
 * before deactivating this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class traininganswer : MonoBehaviour
{
    public EnemyTracker enemyTracker;
    public int maxhealthafterdeath = 100;  //Max health of Player after Death

    public GameObject[] questions;
    public GameObject questionUI;

    private int[] questionOrder;
    private bool[] questionEnabled;


    public int currentQuestion;
    public int currentHP;
    /// <summary>
    /// This holds the enemy's remaining health: CorrectAnswer lowers it, and Update and EnemyDIE
    /// check it.
    /// </summary>
    public int enemymaxHealth = 40;
    public int enemycurrentHealth;
    public healthbar Playerhealthbar;
    public healthbar Enemyhealthbar;
    public GameObject EnemyUI;
    public GameObject back;
    public int enemycount;
    public int enemyprogress;
    private int current;
    private int enemy;

    public static bool GameIsPaused;
    public Text objective;

    private float startTime = 60f;
    private float resetTime = 60f;
    private float currentTime;
    private bool timerEnded;

    public Animator shake;
    public Animator enemyoneAnim;
    public Animator playerAnim;
    [SerializeField]
    private Text Timer;
    public int enemyhealth;
    private List<int> unansweredQuestions;
    public int death;
    public GameObject flee;

    //Respawn
    public GameObject respawnpointTrigger;
    public Transform respawnPoint;
    public Transform player;

    public enemytrainingtracker enmytracker;

    void Start()
    {
               
        // The shared maxHP holds the player's current health, carried between scenes.
        currentHP = GLOBALCONTROL.Instance.maxHP;
        // The tracker is looked up by object name, so an object called GameMaster with an
        // EnemyTracker must exist in the scene.
        enemyTracker = GameObject.Find("GameMaster").GetComponent<EnemyTracker>();
        currentTime = startTime;
        Enemyhealthbar.SetMaxHealth(enemymaxHealth);
        

        //HEALTHBAR
        if (GLOBALCONTROL.Instance.maxHP > 100)
        {
            // Above 100 the value becomes the bar's maximum; at 100 or less only the current value
            // is set.
            Playerhealthbar.SetMaxHealth(currentHP);
        }
        else
        {
            Playerhealthbar.SetHealth(currentHP);
        }

        //Questions UI
        questions[0].SetActive(true);
        // These fixed indexes assume there are at least four question objects.
        questions[1].SetActive(false);
        questions[2].SetActive(false);
        questions[3].SetActive(false);

        // Sized to match questions; RandomizeQuestionOrder reads it to pick the indexes to
        // shuffle.
        questionEnabled = new bool[questions.Length];

        for (int i = 0; i < questions.Length; i++)
        {
            questionEnabled[i] = true; // Initially all questions are enabled
        }

        // This must come after the enabled flags are set, because the order is built from them.
        questionOrder = RandomizeQuestionOrder();
        questions[0].SetActive(false);
        // currentQuestion starts at 0, so the first shuffled index is shown.
        questions[questionOrder[currentQuestion]].SetActive(true);
        // Kills carry over from the shared counter, so CorrectAnswer adds to earlier totals.
        enemycount = GLOBALCONTROL.Instance.trainingdungeonenemies;
    }

    void Update()
    {
        // Refreshed every frame, so WrongAnswer subtracts from the latest shared value, including
        // the 100 restored by a respawn.
        currentHP = GLOBALCONTROL.Instance.maxHP;
        if (enemymaxHealth <= 0)
        {
            // Once the enemy is at 0 or below, the method returns before the countdown, so no
            // further timeouts happen.
            EnemyDIE();
            return;
        }

        if (!timerEnded)
        {
            currentTime -= Time.deltaTime;
            int minutes = Mathf.FloorToInt(currentTime / 60f);
            int seconds = Mathf.FloorToInt(currentTime % 60f);
            // For example, 59.6 seconds shows as 0:59.
            Timer.text = string.Format("{0:0}:{1:00}", minutes, seconds);

         
            if (currentTime <= 0f)
            {
                timerEnded = true;
                currentTime = 0f; 
                // A timeout counts as a wrong answer, and the NextQuestion call inside it resets
                // the clock to 60.
                WrongAnswer();

            }
        }
    }

    public void WrongAnswer()
    {
        // 100 becomes 80; it can go below zero, which GameOver treats as 0.
        currentHP = currentHP - 20;
        Playerhealthbar.SetHealth(currentHP);
        // This must be stored before GameOver runs, because GameOver checks the shared value
        // rather than currentHP.
        GLOBALCONTROL.Instance.maxHP = currentHP;
        // The hit animation starts without waiting; NextQuestion and GameOver run in the same
        // frame.
        StartCoroutine(EnemyAttacked());
        NextQuestion();
        GameOver();
 
    }

    public void CorrectAnswer()
    {
        // 40 becomes 20 on the first hit and 0 on the second.
        enemymaxHealth = enemymaxHealth - 20;
        Enemyhealthbar.SetHealth(enemymaxHealth);
        StartCoroutine(PlayerAttacked());
        if (enemymaxHealth <= 0)
        {
            // A kill is counted on the answer that brings the enemy's health to 0 or below.
            enemycount = enemycount + 1;
            GLOBALCONTROL.Instance.trainingdungeonenemies = enemycount;
        }
        NextQuestion();
    }

    public void NextQuestion()
    {
        // Every move to the next question, answered or timed out, restarts the 60-second clock.
        currentTime = resetTime;
        timerEnded = false;

        questions[questionOrder[currentQuestion]].SetActive(false);
        // Marks the index as used; the shuffle already ran in Start, so the current order is
        // unchanged.
        questionEnabled[questionOrder[currentQuestion]] = false; // Mark question as used
        currentQuestion++;

 
        // With four questions, the fourth answer makes currentQuestion 4 and ends the battle here.
        if (currentQuestion >= questions.Length)
        {
            Debug.Log("No more questions");
            // Stops the clock, so no timeout follows once the questions are used up.
            timerEnded = true;
            flee.SetActive(true);
            EnemyUI.SetActive(false);
            questionUI.SetActive(false);
            return;
        }
        questions[questionOrder[currentQuestion]].SetActive(true);

    }

    /// <summary>
    /// Hides every question as well as the question and enemy panels.
    /// </summary>
    private void EndQuestion()
    {
        for (int i = 0; i < questions.Length; i++)
        {
            questions[i].SetActive(false);
        }
        questionUI.SetActive(false);
        EnemyUI.SetActive(false);

    }

    private int[] RandomizeQuestionOrder()
    {
        // Every slot starts at 0; the first loop then fills slots with the enabled indexes in
        // order.
        int[] order = new int[questions.Length];
        int enabledCount = 0;

        // Collect the indices of enabled questions
        for (int i = 0; i < questionEnabled.Length; i++)
        {
            if (questionEnabled[i])
            {
                order[enabledCount] = i;
                enabledCount++;
            }
        }

        // Randomize the order of enabled questions
        for (int i = 0; i < order.Length; i++)
        {
            int temp = order[i];
            // Integer Random.Range excludes its upper bound, so slot i swaps with a slot from i to
            // the end, a Fisher-Yates shuffle; with 4 questions, i = 0 picks from 0 to 3.
            int randomIndex = Random.Range(i, order.Length);
            order[i] = order[randomIndex];
            order[randomIndex] = temp;
        }

        return order;
    }

    public void GameOver()
    {
        // Zero or below, so a start that is not a multiple of 20 still respawns.
        if (GLOBALCONTROL.Instance.maxHP <= 0)
        {
            //Player Respawn
            back.SetActive(false);

            // On respawn the player is moved to the start, health is reset to maxhealthafterdeath
            // (100 by default), and the death count is raised.
            respawnpointTrigger.SetActive(true);

            Debug.Log("Player teleported to the starting point with " + maxhealthafterdeath + " amount of health.");

            // Teleport the player to the respawn point
            player.position = respawnPoint.position;

            // Only the shared value is reset here; currentHP catches up on the next Update.
            GLOBALCONTROL.Instance.maxHP = maxhealthafterdeath;
            GLOBALCONTROL.Instance.IncrementDeaths();

            //activate enemy
            EnemyUI.SetActive(true);
        }
    }

    public void EnemyDIE()
    {
        if (enemymaxHealth <= 0)
        {
            StartCoroutine(EnemyDefeated());
        }
    }

    /// <summary>
    /// Returns the running kill count, including kills loaded from the shared counter in Start.
    /// </summary>
    public int GetDefeatedEnemies() //this is for loadscene after answering training question
    {
        return enemycount;
    }

    IEnumerator EnemyAttacked()
    {
        enemyoneAnim.SetBool("isEnemyAttacking", true);
        // The shake starts 0.2 s after the attack and the hit 0.18 s later; all three flags clear
        // about 1.38 s after the start.
        yield return new WaitForSeconds(0.2f);
        shake.SetBool("isDamage", true);      
        yield return new WaitForSeconds(0.18f);
        playerAnim.SetBool("isDamaged", true);
        yield return new WaitForSeconds(1f);

        shake.SetBool("isDamage", false);
        playerAnim.SetBool("isDamaged", false);
        enemyoneAnim.SetBool("isEnemyAttacking", false);
    }

    IEnumerator PlayerAttacked()
    {
        playerAnim.SetBool("isAttacking", true);
        // Same timing as EnemyAttacked, with the roles swapped.
        yield return new WaitForSeconds(0.2f);
        shake.SetBool("isDamage", true);
        yield return new WaitForSeconds(0.18f);
        enemyoneAnim.SetBool("isEnemyDamaged", true);
        yield return new WaitForSeconds(1f);

        shake.SetBool("isDamage", false);
        playerAnim.SetBool("isAttacking", false);
        enemyoneAnim.SetBool("isEnemyDamaged", false);
    }

    //SET FALSE TO ENEMY
    IEnumerator EnemyDefeated()
    {
        enemyoneAnim.SetBool("isEnemyDead", true);
        // WaitForSeconds counts scaled time, so the death animation gets 2.5 game seconds.
        yield return new WaitForSeconds(2.5f);

        enemyoneAnim.SetBool("isEnemyDead", false);
        EnemyUI.SetActive(false);
        gameObject.SetActive(false);

        // Resets the time scale and the static pause flag, which all instances of this class
        // share.
        Time.timeScale = 1f;
        GameIsPaused = false;

    }

}
