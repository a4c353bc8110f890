/*
 * Runs a timed quiz battle in which correct answers damage the enemy, while wrong answers and
 * timeouts damage the player. Start loads carried HP from GLOBALCONTROL, shuffles the question
 * objects and shows the first one. Update counts each question's 60-second clock down and applies
 * timeout damage at zero. Scoring paths hand off to NextQuestion, which restarts the clock and
 * walks questionOrder until it runs out. Player HP is written back to GLOBALCONTROL.Instance.maxHP
 * after each hit, and GameOver reads it there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class answer : MonoBehaviour
{
    /// <summary>
    /// Serves as the enemy's live health: CorrectAnswer subtracts from it, and zero or below counts
    /// as defeat.
    /// </summary>
    public int enemymaxHealth = 40;
    public float appleSpawnRadius = 3f;
    public float appleSpawnHeight = 0.5f;

    [SerializeField] private AudioSource playerDamageSfx;
    [SerializeField] private AudioSource enemyDamageSfx;

    public EnemyTracker enemyTracker;
    public GameObject[] questions;
    public GameObject questionUI;
    public GameObject apple;
    /// <summary>
    /// Holds shuffled question indices; questionOrder[currentQuestion] is the question on screen,
    /// and NextQuestion clears its questionEnabled entry when it moves on.
    /// </summary>
    private int[] questionOrder;
    private bool[] questionEnabled;
    public int currentQuestion;
    public int currentHP;
    public int enemycurrentHealth;
    public healthbar Playerhealthbar;
    public healthbar Enemyhealthbar;
    public GameObject question1;
    public GameObject question2;
    public GameObject question3;
    public GameObject question4;
    public GameObject EnemyUI;
    public GameObject back;
    public int enemycount;
    public int enemyprogress;
    public static bool GameIsPaused = false;
    public Text objective;
    public Animator shake;
    public Animator enemyoneAnim;
    public Animator playerAnim;
    public int enemyhealth;
    public GameObject flee;

    int current, enemy; //current question, enemy defeated

    public float appleSpawnChance;
    private bool appleDropped = false;

    // Start is called before the first frame update

    public GameObject player;

    private float questionStartTime;
    private bool timerEnded;
    [SerializeField] private Text Timer;
    private bool timerStarted;
    public float StartTime;
    private List<int> unansweredQuestions;
    private float currentTime = 0.5f;
    private float startTime = 60f;
    private float resetTime = 60f;

    private void Start()
    {
        enemycount = GLOBALCONTROL.Instance.dungeonNO1enemies;
        currentHP = GLOBALCONTROL.Instance.maxHP;
        enemyTracker = GameObject.Find("GameMaster").GetComponent<EnemyTracker>();
        currentTime = startTime;
        Enemyhealthbar.SetMaxHealth(enemymaxHealth);

        if (currentHP < 100)
        {
            Playerhealthbar.SetHealth(currentHP);
        }
        else
        {
            Playerhealthbar.SetMaxHealth(currentHP);
        }

        // These four lines index the array directly, so questions needs at least four elements.
        questions[0].SetActive(true);
        questions[1].SetActive(false);
        questions[2].SetActive(false);
        questions[3].SetActive(false);


        questionEnabled = new bool[questions.Length];
        for (int i = 0; i < questions.Length; i++)
        {
            questionEnabled[i] = true;
        }

        questionOrder = RandomizeQuestionOrder();
        // Index 0 was only a default. Hiding it first and then showing the first shuffled question
        // leaves exactly one visible, even when the shuffle put 0 first.
        questions[0].SetActive(false);
        questions[questionOrder[currentQuestion]].SetActive(true);
    }

    void Update()
    {
        if(enemymaxHealth <= 0)
        {
            EnemyDIE();
        }
        if (!timerEnded)
        {
            currentTime -= Time.deltaTime;

            // Example: 75.4 seconds gives 1 and FloorToInt(15.4) = 15, shown as 1:15. The
            // 60-second start shows 1:00 and then 0:59.
            int _currentminutesInt = Mathf.FloorToInt(currentTime / 60f);
            int _currentSecondsInt = Mathf.FloorToInt(currentTime % 60f);
            Timer.text = string.Format("{0:0}:{1:00}", _currentminutesInt, _currentSecondsInt);

            if (currentTime <= 0)
            {
                timerEnded = true;
                currentTime = 0;
                OutofTimeDamage();
            }
        }
    }

    //LOSE 
    public void WrongAnswer()
    {
        playerDamageSfx.Play();

        // Random.value lies in [0, 1], so about one wrong answer in ten is evaded: the question
        // still advances but no HP is lost.
        if (Random.value <= 0.1f)
        {
            NextQuestion();
            Debug.Log("Player Evade the Attack");
        }
        else
        {
            // From 100 HP, the fifth unevaded wrong answer reaches 0 and GameOver changes scene. A
            // 40-point timeout counts as two wrong answers.
            currentHP -= 20;
            Playerhealthbar.SetHealth(currentHP);
            GLOBALCONTROL.Instance.maxHP = currentHP;
            StartCoroutine(EnemyAttacked());
            NextQuestion();
            GameOver();
        }
    }

    public void OutofTimeDamage()
    {
        playerDamageSfx.Play();
        currentHP -= 40;
        Playerhealthbar.SetHealth(currentHP);
        GLOBALCONTROL.Instance.maxHP = currentHP;
        StartCoroutine(EnemyAttacked());
        NextQuestion();
        GameOver();
    }

    public void CorrectAnswer()
    {
        // A defeated enemy takes no more hits during its death animation, so it is counted once.
        if (enemymaxHealth <= 0) return;
        Debug.Log(currentTime);
        // The clock starts at 60, so this branch means an answer within roughly four seconds,
        // which deals 30 instead of 20. Against 40 health, a quick answer and then a slow one give
        // 40 → 10 → -10, a defeat in two answers.
        if (currentTime > 56)
        {
            enemymaxHealth -= 30;
            Debug.Log("player attack before 2sec");
        }
        else
        {
            enemymaxHealth -= 20;
            Debug.Log("player attack after 2sec");
        }
        Enemyhealthbar.SetHealth(enemymaxHealth);
        StartCoroutine(PlayerAttacked());

        // The defeat is reported to EnemyTracker once, in the call that crosses zero. Update then
        // starts the death sequence through EnemyDIE.
        if (enemymaxHealth <= 0)
        {
            //enemy defeated
            enemyTracker.Add_DefeatedEnemy();
        }
        startTime = resetTime;
        currentTime = startTime;
        NextQuestion();
    }


    /// <summary>
    /// Lets the death animation play for 2.5 seconds before hiding the enemy UI and this object,
    /// then restores the normal time scale.
    /// </summary>
    private IEnumerator EnemyDefeated()
    {
        enemyoneAnim.SetBool("isEnemyDead", true);
        yield return new WaitForSeconds(2.5f);
        enemyoneAnim.SetBool("isEnemyDead", false);
        EnemyUI.SetActive(false);
        this.gameObject.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;

    }

    /// <summary>
    /// This is the shared step after every timeout, wrong answer and damaging correct answer. The
    /// clock resets before the next question appears, so a question never inherits leftover time.
    /// </summary>
    public void NextQuestion()
    {
        currentTime = resetTime;
        timerEnded = false;
        questions[questionOrder[currentQuestion]].SetActive(false);
        questionEnabled[questionOrder[currentQuestion]] = false;
        currentQuestion++;
        if (currentQuestion >= questions.Length)
        {
            Debug.Log("No more questions");
            // Stops the clock, so no timeout follows once the questions are used up.
            timerEnded = true;
            flee.SetActive(true);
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
    /// Puts the enabled indices at the front, then shuffles them with a Fisher–Yates pass.
    /// Random.Range with ints excludes its upper bound, so randomIndex runs from i to Length-1.
    /// With four questions, i = 0 may swap with any slot and i = 3 only with itself.
    /// </summary>
    private int[] RandomizeQuestionOrder()
    {
        int[] questionOrder = new int[questions.Length];

        // Create a list of available questions
        int count = 0;

        for (int i = 0; i < questionEnabled.Length; i++)

        {

            if (questionEnabled[i])

            {

                questionOrder[count] = i;

                count++;

            }

        }



        // Shuffle the question order

        for (int i = 0; i < questionOrder.Length; i++)

        {

            int temp = questionOrder[i];

            int randomIndex = Random.Range(i, questionOrder.Length);

            questionOrder[i] = questionOrder[randomIndex];

            questionOrder[randomIndex] = temp;

        }



        return questionOrder;
    }

    public void GameOver()
    {
        if (GLOBALCONTROL.Instance.maxHP <= 0)
        {
            SceneManager.LoadScene("GameOverLvlOne");
        }
    }

    public void EnemyDIE()
    {
        // appleDropped allows one successful drop per battle. appleSpawnChance is compared with
        // Random.value, so a chance of 0.25 drops on about a quarter of rolls.
        if (enemymaxHealth <= 0)
        {
            StartCoroutine(EnemyDefeated());

            //Generate a random number to determine if the apple should be dropped

            if (!appleDropped && Random.value < appleSpawnChance)
            {
                apple.SetActive(true);
                Debug.Log("Apple Dropped");

                //calculate the spawn point for the apple
                Vector3 spawnPoint = Random.insideUnitCircle.normalized * Random.Range(0f, appleSpawnRadius);
                // The copy is placed half a unit from the player along x and z, at the player's
                // height.
                Vector3 playerpos = player.transform.position;
                Vector3 spawnPosition = new Vector3(playerpos.x + 0.5f, playerpos.y, playerpos.z + 0.5f);


                // Spawn the apple object
                Instantiate(apple, spawnPosition, Quaternion.identity);
                appleDropped = true;
            }
        }

    }

    public int GetDefeatedEnemies()
    {
        return enemycount;
    }
    /// <summary>
    /// Staggers the enemy attack, screen shake and player hit by 0.2 s and 0.18 s, holds them for 1
    /// s, then clears all three flags. PlayerAttacked mirrors this with the roles swapped.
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
}
