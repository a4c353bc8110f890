/*
 * A pickup that heals the player when a Player-tagged collider touches it, then destroys itself.
 */
using UnityEngine;

public class appleheal : MonoBehaviour
{
    public int healAmount = 30;
    public healthbar Playerhealthbar;
    int maxHealth = 100;
    private int currentHealth;

    void Start()
    {
        currentHealth = GLOBALCONTROL.Instance.maxHP;
        Playerhealthbar.SetHealth(currentHealth);

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Caps the total at 100: at 85 HP, the 30-point heal adds only 15.
            int healthToAdd = Mathf.Min(healAmount, maxHealth - GLOBALCONTROL.Instance.maxHP);
            GLOBALCONTROL.Instance.maxHP += healthToAdd;
            currentHealth = GLOBALCONTROL.Instance.maxHP;
            Playerhealthbar.SetHealth(currentHealth);

            Destroy(this.gameObject);
        }
    }
}
