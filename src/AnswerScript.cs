/*
 * Button handler for one quiz answer: on click it logs whether the option was flagged correct,
 * then asks QuizManager for the next question in both cases.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerScript : MonoBehaviour
{
    public bool isCorrect = false;

    public QuizManager quizManager;

    public int maxHealth = 100;
    public int currenthealth;
    public healthbar healthbar;



    public void Answer()
    {
        
        if (isCorrect)
        {
            Debug.Log("Correct Answer");
            quizManager.Correct();

        }
        else
        {
          // Health is refilled to 100 before the 10 damage, so every wrong click leaves the bar at
          // 90.
          currenthealth = maxHealth;
        healthbar.SetMaxHealth(maxHealth);
        Debug.Log("Wrong Answer");
        quizManager.Correct();
        TakeDamage(10);

        }
    }

    void TakeDamage(int damage)
    {
        currenthealth -= damage;

		healthbar.SetHealth(currenthealth);
    }

}
