/*
 * Holds an enemy's health bar and destroys the enemy once TakeDamage brings health to zero or
 * below. Each defeat is counted in a static tally shared by all instances.
 */
using UnityEngine;
using UnityEngine.UI;

public class enemy : MonoBehaviour
{
    public healthbar Enemyhealthbar;
    public int maxhealth = 40;
    public int currentHealth;
    public static int enemiesDefeated = 0;
    public Text enemiesDefeatedText;
    public GameObject panel;

    void Start()
    {
        Enemyhealthbar.SetMaxHealth(maxhealth);
    }

    void Update()
    {
        if (maxhealth <= 0)
        {
            enemiesDefeated++;
            enemiesDefeatedText.text = "Enemies Defeated: " + enemiesDefeated;

            // panel to be enabled 
            if (enemiesDefeated == 2)
            {
                panel.SetActive(true);

            }

            // Destroy takes effect at the end of the frame, so each enemy is counted once. The
            // panel opens at exactly two defeats.
            Destroy(gameObject);
        }
    }

    public void TakeDamage(int damageAmount)
    {
        maxhealth -= damageAmount;
        Enemyhealthbar.SetHealth(maxhealth);
    }
}
