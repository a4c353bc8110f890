/*
 * Tracks one enemy's health. When TakeDamage brings it to zero or below, it hides the enemy and
 * the question panel and reports the kill to enemydisable and to the enemyhidden singleton.
 */
using UnityEngine;

public class enemycontroller : MonoBehaviour
{
    public healthbar healthbar;
    public int enemyHealth = 140;
    public GameObject questionpanel;
    public GameObject enemyui;
    public enemydisable enemydisable;


    private void Start()
    {


        // The enemydisable found here replaces any value set in the Inspector.
        enemydisable = FindObjectOfType<enemydisable>();
        healthbar.SetMaxHealth(enemyHealth);

    }

    public void Update()
    {

    }

    public void TakeDamage(int damageAmount)
    {
        enemyHealth -= damageAmount;
        healthbar.SetHealth(enemyHealth);

        if (enemyHealth <= 0)
        {
            gameObject.SetActive(false);
            questionpanel.SetActive(false);

            enemydisable.EnemyDisabled(gameObject);
            enemyhidden.instance.DisableEnemy();

        }
    }
}
