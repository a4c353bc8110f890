using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Space turns the sprite gray and ignores collisions with tagged enemies nearby for a short time,
/// then waits out the cooldown.
/// </summary>
public class PhaseSkill : MonoBehaviour
{
    public float duration = 2f; // Phase duration
    public float cooldown = 10f; // Cooldown in seconds
    public Color grayColor = Color.gray; // Set this to the desired color
    private Color originalColor;

    private bool isPhasing = false;
    private float nextPhaseTime;

    // Start is called before the first frame update
    void Start()
    {
        originalColor = GetComponent<SpriteRenderer>().color;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && Time.time > nextPhaseTime && !isPhasing)
        {
            StartCoroutine(PhaseCoroutine());
        }
    }

    IEnumerator PhaseCoroutine()
    {
        isPhasing = true;
        // The cooldown is counted from the start of the phase, so the next use comes cooldown
        // seconds after pressing, not after the phase ends.
        nextPhaseTime = Time.time + cooldown;
        GetComponent<SpriteRenderer>().color = grayColor;
        // Disable collisions with enemy objects
        Collider2D[] hitEnemies = Physics2D.OverlapCircleAll(transform.position, 1f);
        foreach (Collider2D enemy in hitEnemies)
        {
            if (enemy.gameObject.CompareTag("Enemy"))
            {
                Physics2D.IgnoreCollision(GetComponent<Collider2D>(), enemy);
            }
        }

        yield return new WaitForSeconds(duration);

        // Enable collisions with enemy objects again
        foreach (Collider2D enemy in hitEnemies)
        {
            // Skips enemies destroyed during the phase.
            if (enemy != null && enemy.gameObject.CompareTag("Enemy"))
            {
                Physics2D.IgnoreCollision(GetComponent<Collider2D>(), enemy, false);
            }
        }
        GetComponent<SpriteRenderer>().color = originalColor;

        isPhasing = false;
    }
}
