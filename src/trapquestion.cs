/*
 * Handles the answers to a trap question using the player's shared health. The plate is hidden
 * after either answer, and a correct answer opens the next question. SetActiveGameObject enables
 * one random object from an array.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Trap question: a wrong answer costs 20 health; reaching 0 or below loads scene 7.
/// </summary>
public class trapquestion : MonoBehaviour
{
    public GameObject[] gameObjects;
    public int hp;

    //HEALTH
    public int currentHP;
    public int currentHealth;
    public healthbar Playerhealthbar;
    public GameObject question;
    public GameObject Plate;


    public static bool GameIsPaused;

    void Start()
    {
        hp = GLOBALCONTROL.Instance.maxHP;

        // Under 100 only the current value is shown; at 100 or more it also sets the bar's
        // maximum.
        if(hp < 100)
        {
            Playerhealthbar.SetHealth(hp);
        }
        else
        {
            Playerhealthbar.SetMaxHealth(hp);
        }
    }


    public void WrongAnswer()
    {
        int damageAmount = 20;
        hp -= damageAmount;
        Playerhealthbar.SetHealth(hp);
        // Written back before GameOver, which reads the shared value; for example, 20 becomes 0
        // and GameOver then acts.
        GLOBALCONTROL.Instance.maxHP = hp;
        
        Plate.SetActive(false);
        GameOver();
        
    }

    public void SetActiveGameObject()
    {
        // Integer Random.Range excludes its upper bound, so any index in the array can be picked.
        int randomIndex = Random.Range(0, gameObjects.Length);
        gameObjects[randomIndex].SetActive(true);
    }

    public void CorrectAnswer()
    {
        Plate.SetActive(false);
        GameOver();
        question.SetActive(true);
    }  

    void GameOver()
    {
        Debug.Log(hp);
        if (GLOBALCONTROL.Instance.maxHP <= 0)
        {
            SceneManager.LoadScene(7);
        }
    }

 
}
