using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Single-question plate encounter. A wrong answer costs the player 20 HP and writes it back to
/// GLOBALCONTROL, so the loss carries into other scenes.
/// </summary>
public class PLATE1QUESTION : MonoBehaviour
{
    //PLAYER HP HERE
    public int hp;
    public int currentHP;

    //Player healthbar here
    public healthbar Playerhealthbar;

    //Question UI here
    public GameObject question;

    public int currentHealth;
    public int enemycurrentHealth;
    public GameObject EnemyUI;
    public GameObject Plate;
    public GameObject back;

    public int platecount;
    public int enemyprogress;
    public static bool GameIsPaused;

    //for OBJECTIVE UI


    public Text objective;

    //for start function

    void Start()
    {
        //sets the max hp to playerHP via the globalcontrol script
        hp = GLOBALCONTROL.Instance.maxHP;
        Playerhealthbar.SetMaxHealth(currentHealth);

        //if the hp of the player is less than 100 then maintain the hp of the player 
        if (hp < 100)
        {
            Playerhealthbar.SetHealth(hp);
        }
        else
        {
            Playerhealthbar.SetMaxHealth(hp);
        }
    }

    public int enemymaxHealth = 40;

    //Button to call when answered wrong

    #region Answer Wrong
    public void WrongAnswer()
    {
        // Each wrong answer removes 20 HP, so 100 becomes 80.
        int hpTAKEN = 20;
        hp -= hpTAKEN;
        Playerhealthbar.SetHealth(hp);

        // Later scenes read maxHP as the player's current HP at Start, so this is what makes the
        // loss persist.
        GLOBALCONTROL.Instance.maxHP = hp;
        ENDQuestion();
        Plate.SetActive(false);
        
    }
    #endregion

    //Button to call when answered correctly

    #region Answer Correctly
    public void CorrectAnswer()
    {
        
        ENDQuestion();
        Plate.SetActive(false);

        // GameOver acts only when currentHealth is exactly 0, and nothing in this class changes
        // currentHealth.
        GameOver();
    }
    #endregion

    //Button to call when ending question

    public void ENDQuestion()
    {
        question.SetActive(false);
    }

    //Button to call when game is over

    #region GAME OVER    
    void GameOver()
    {
        //Actual game over here
        Debug.Log(currentHealth);

        //if hp is 0 then wholly disable everything + call EnemyDefeated function so that pollywog will disappear
        if (currentHealth == 0)
        {
            back.SetActive(false);
            question.SetActive(false);
            EnemyDefeat();
            // Loads by build index, so reordering the build settings changes which scene opens.
            SceneManager.LoadScene(7);
        }
    }


    //Boss Defeat  

    void EnemyDIE()
    {
        Debug.Log(enemycurrentHealth);

        //if hp is 0 then wholly disable everything + call EnemyDefeated function so that pollywog will disappear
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
        // Restores normal time in case the encounter was entered with the game paused.
        Time.timeScale = 1f;
        GameIsPaused = false;
    }
    #endregion

}
