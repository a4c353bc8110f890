/*
 * Keyboard quiz fight: pressing A deals 20 to the enemy, while B, C or D costs the player 20 and
 * shows the question panel again. Player health is read from GLOBALCONTROL at start and saved back
 * after every answer, so it persists between scenes. An enemy at exactly 0 closes the fight UI; a
 * player at 0 or below loads build scene 6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy5Question2 : MonoBehaviour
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

    public static bool GameIsPaused = false;





    private void Start()
    {   
        currentHP = GLOBALCONTROL.Instance.currentHP;
        currentHealth=currentHP;
        // Starting at 40, the enemy needs two correct answers to reach 0.
        enemycurrentHealth= enemymaxHealth;
        Playerhealthbar.SetHealth(currentHealth);
    }
 

    // Update is called once per frame
    void Update()
    {
        // Returning after each key means one answer per frame, with A taking priority over B, C
        // and D.
        if(Input.GetKeyDown(KeyCode.A))
        {
            CorrectAnswer(20);
            EnemyDIE();
            return;
        }
        if(Input.GetKeyDown(KeyCode.B))
        {
            WrongAnswer(20);
            NextQuestion();
            GameOver();
            return;
        }
        if(Input.GetKeyDown(KeyCode.C))
        {
            WrongAnswer(20);
            NextQuestion();
            GameOver();
            return;
        }
        
        if(Input.GetKeyDown(KeyCode.D))
        {
            WrongAnswer(20);
            NextQuestion();
            GameOver();
        }
    }
    void WrongAnswer (int damage)
    {
        currentHealth -= damage;
        // The two counters begin equal and fall by the same amount, so the bar and the saved value
        // agree.
        currentHP -= damage;
            

		Playerhealthbar.SetHealth(currentHP);
        GLOBALCONTROL.Instance.currentHP = currentHealth;
        
    }
    void CorrectAnswer (int damage)
    {
        enemycurrentHealth -= damage;
            

		Enemyhealthbar.SetHealth(enemycurrentHealth);
        // No player damage here; the unchanged value is stored again.
        GLOBALCONTROL.Instance.currentHP = currentHealth;
    }
    public void NextQuestion()
    {
        question.SetActive(true);
    }

    void GameOver()
    {
        // 0 or below. From 100 that takes five wrong answers; a start that isn't a multiple of 20
        // steps past 0 and still matches.
        Debug.Log(currentHealth);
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
        // Only exactly 0 matches: 40, then 20, then 0 on the second hit.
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
		// Puts time back to normal speed; the static flag is shared across instances.
		Time.timeScale=1f;
		GameIsPaused = false;
	}
}
