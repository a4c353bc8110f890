/*
 * Keyboard-driven quiz fight: A is the right answer and hits the enemy for 20; B, C and D are
 * wrong, cost the player 20 and reopen the question panel. Player health comes from GLOBALCONTROL
 * at start and is written back after each answer so it carries across scenes. The enemy falls when
 * its health lands on 0, closing the fight UI; the player running out loads build scene 6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy5Question1 : MonoBehaviour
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
        // The enemy starts at 40, so two presses of A bring it to 0.
        enemycurrentHealth= enemymaxHealth;
        Playerhealthbar.SetHealth(currentHealth);
    }
 

    // Update is called once per frame
    void Update()
    {
        // Each branch returns, so only one key is handled per frame, checked in order A to D.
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
        // Both counters start equal and drop together, so the bar (currentHP) and the saved value
        // (currentHealth) stay in step.
        currentHP -= damage;
            

		Playerhealthbar.SetHealth(currentHP);
        GLOBALCONTROL.Instance.currentHP = currentHealth;
        
    }
    void CorrectAnswer (int damage)
    {
        enemycurrentHealth -= damage;
            

		Enemyhealthbar.SetHealth(enemycurrentHealth);
        // Player health is unchanged here; this writes the same value back.
        GLOBALCONTROL.Instance.currentHP = currentHealth;
    }
    public void NextQuestion()
    {
        question.SetActive(true);
    }

    void GameOver()
    {
        // 0 or below. Health starting at 100 reaches it after five wrong answers (100 - 5×20), and
        // a start that isn't a multiple of 20 steps past 0 and still matches.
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
        // Exact match: from 40, the second correct answer lands on 0 and triggers the defeat.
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
		// Restores normal time; the static flag is shared by all instances of this class.
		Time.timeScale=1f;
		GameIsPaused = false;
	}
    
}
