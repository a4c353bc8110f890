/*
 * Runs an untimed quiz battle: the player steps through shuffled question objects, where a wrong
 * answer costs HP and a correct one lowers enemy health. Start shows the first shuffled question,
 * and each answer hides questions through EndQuestion or NextQuestion before the next one is
 * shown. On a defeat, the counters are pushed to QUESTSTATUS.Instance.enemydefeated and the
 * objective text. EnemyDefeated then plays the death sequence before deactivating this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A quiz battle variant with 80 enemy health and 20 damage per correct answer, so four correct
/// answers defeat it. Player HP is written to GLOBALCONTROL.maxHP, which GameOver reads.
/// </summary>
public class botANSWER : MonoBehaviour
{
    public int enemymaxHealth = 80;
    public GameObject[] questions;
    public GameObject questionUI;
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
    /// <summary>
    /// enemycount and enemyprogress both rise on a defeat in CorrectAnswer, but only enemycount
    /// rises when NextQuestion finds the enemy at zero.
    /// </summary>
    public int enemycount;
    public int enemyprogress;
    public static bool GameIsPaused = false;
    public Text objective;
    public Animator shake;
    public Animator enemyoneAnim;
    public Animator playerAnim;
    public int enemyhealth;
    public GameObject incorrect;
    public GameObject nextquest;
    int current, enemy; //current question, enemy defeated
    // Start is called before the first frame update
    private void Start()
    {
        currentHP = GLOBALCONTROL.Instance.maxHP;
        Playerhealthbar.SetMaxHealth(currentHP);
        Enemyhealthbar.SetMaxHealth(enemymaxHealth);
        // These four lines index the array directly, so questions needs at least four elements.
        // Index 0 is hidden again once the first shuffled question is known.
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
        questions[0].SetActive(false);
        questions[questionOrder[currentQuestion]].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // enemycount rises with each defeat, in CorrectAnswer or once questions run out with the
        // enemy at zero, and three defeats reveal the next quest.
        if (enemycount == 3)
        {
            nextquest.SetActive(true);
        }
    }

    // LOSE 
    public void WrongAnswer()
    {
        // There is no evade roll, so every wrong answer costs 20. From 100 HP the fifth reaches 0,
        // and GameOver, called after NextQuestion has advanced, loads the game-over scene.
        currentHP -= 20;
        Playerhealthbar.SetHealth(currentHP);
        GLOBALCONTROL.Instance.maxHP = currentHP;
        StartCoroutine(EnemyAttacked());
        NextQuestion();
        GameOver();
        Debug.Log("Incorrect answer!");
    }

    public void CorrectAnswer()
    {
        enemymaxHealth -= 20;
        Enemyhealthbar.SetHealth(enemymaxHealth);
        StartCoroutine(PlayerAttacked());

        // On defeat, the question flow stops here: EndQuestion hides all questions and both UIs,
        // and NextQuestion is not called.
        if (enemymaxHealth <= 0)
        {
            //enemy defeated
            enemyprogress += 1;
            // QUESTSTATUS receives enemyprogress here but enemycount in NextQuestion; both
            // counters rise together in this branch.
            QUESTSTATUS.Instance.enemydefeated = enemyprogress;
            enemycount += 1;
            objective.text = enemycount.ToString();
            StartCoroutine(EnemyDefeated());
            ShowEnemyDefeatedPanel();
            EndQuestion();

        }
        else
        {
            // EndQuestion hides every question plus the question and enemy UI. NextQuestion then
            // shows only the next question object, while the hurt and shake triggers play the hit.
            EndQuestion();
            NextQuestion();
            enemyoneAnim.SetTrigger("hurt");
            shake.SetTrigger("shake");

        }
    }

    /// <summary>
    /// Only logs the tally, and at the third defeat hides the question UI again through
    /// EndQuestion.
    /// </summary>
    public void ShowEnemyDefeatedPanel()
    {
        // Display the progress counter and any additional information about the enemy defeat

        Debug.Log("Enemy defeated! Total defeated: " + enemyprogress);
        if (enemyprogress == 3)
        {
            EndQuestion();
        }
    }



    /// <summary>
    /// Marks the shown question as used and advances. After questions.Length answers it shows
    /// EnemyUI, hides the question UI and, if the enemy is at zero, records a defeat.
    /// </summary>
    public void NextQuestion()
    {
        questions[questionOrder[currentQuestion]].SetActive(false);
        questionEnabled[questionOrder[currentQuestion]] = false;
        currentQuestion++;
        if (currentQuestion >= questions.Length)
        {
            Debug.Log("No more questions");
            EnemyUI.SetActive(true);
            questionUI.SetActive(false);
            if (enemymaxHealth <= 0)
            {
                enemycount += 1;
                QUESTSTATUS.Instance.enemydefeated = enemycount;
                objective.text = enemycount.ToString();
                StartCoroutine(EnemyDefeated());
            }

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
    /// Puts the enabled indices at the front, then shuffles them in place. Random.Range with ints
    /// excludes the upper bound, so slot i swaps with a slot from i to Length-1. With all slots
    /// enabled, as Start leaves them, every ordering is equally likely.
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
        // Zero or below leads to game over, so HP that steps past zero still ends the game.
        if (GLOBALCONTROL.Instance.maxHP <= 0)
        {
            SceneManager.LoadScene(6);
        }
    }

    public void EnemyDIE()
    {
        if (enemymaxHealth <= 0)
        {
            StartCoroutine(EnemyDefeated());
        }
    }

    public int GetDefeatedEnemies()
    {
        return enemycount;
    }

    /// <summary>
    /// Plays a timed flag sequence: the enemy attacks, the shake starts 0.2 s later and the player
    /// hit 0.18 s after that. All three are cleared after a further second, about 1.38 s in all.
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

    /// <summary>
    /// Uses the same timing as EnemyAttacked, with the player attacking and the enemy hit.
    /// </summary>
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
    /// Holds the death animation for 2.5 seconds, then hides EnemyUI and this object and resets
    /// Time.timeScale and GameIsPaused.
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
}
