/*
 * Shows the player's health from a shared value that is kept across scenes. Damage lowers that
 * shared value, and scene 6 is loaded once it reaches zero or below.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playerhealth : MonoBehaviour
{
    public int currentHP;
    public healthbar playerhealthbar;

    void Start()
    {
        currentHP = GLOBALCONTROL.Instance.maxHP;

        // Under 100 only the current value is set; at 100 or more it also becomes the bar's
        // maximum.
        if (currentHP < 100)
        {
            playerhealthbar.SetHealth(currentHP);
        }
        else
        {
            playerhealthbar.SetMaxHealth(currentHP);
        }
    }

    public void DecreaseHealth(int damageAmount)
    {
        currentHP -= damageAmount;
        // Writing the value back makes later scenes start from it, e.g. 30 minus 20 leaves 10.
        GLOBALCONTROL.Instance.maxHP = currentHP;
        playerhealthbar.SetHealth(currentHP);

        if (currentHP <= 0)
        {
            // Player died, perform necessary actions (e.g., game over, show death screen, etc.)
            SceneManager.LoadScene(6);

        }
    }
}
