using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marks every object tagged "enemy" with a child circle for skillDuration seconds, then blocks
/// reuse until cooldown has passed since activation.
/// </summary>
public class ENEMYAGGRO : MonoBehaviour
{
    public GameObject[] enemies; // Array to hold all enemies in the scene with the tag "enemy"
    public float skillDuration = 5f; // Duration in seconds for which the skill effect is active
    public float cooldown = 20f; // Cooldown in seconds before the skill can be used again
    public GameObject enemyPrefab; // Reference to the enemy prefab

    private bool isSkillActive; // Flag to indicate if the skill is currently active

    // Method to activate the skill (call this method when the player triggers the skill)
    public void activate()
    {
        // Only acts on a left click in the same frame this is called, and only while no earlier
        // activation is still running.
        if(Input.GetMouseButtonDown(0) && !isSkillActive){
        StartCoroutine(ActivateSkill());
        }
    }

    // Coroutine to handle skill activation and deactivation
    private IEnumerator ActivateSkill()
    {
        // Set before the first yield so a second call in the same frame cannot start another
        // coroutine.
        isSkillActive = true; // Set skill as active

        // Find all enemies in the scene with the tag "enemy" and store them in the 'enemies' array
        enemies = GameObject.FindGameObjectsWithTag("enemy");

        // Load the circle prefab from Resources folder
        GameObject circlePrefab = Resources.Load<GameObject>("Circle");

        // Instantiate the circle UI as a child of each enemy GameObject
        foreach (GameObject enemy in enemies)
        {
            // Each enemy found at this moment gets exactly one circle; enemies spawned later
            // during the effect get none.
            GameObject circleInstance = Instantiate(circlePrefab, enemy.transform.position, Quaternion.identity);
            circleInstance.transform.SetParent(enemy.transform);
        }

        // Wait for the duration of the circle effect
        yield return new WaitForSeconds(skillDuration);

        // Remove the circle objects from the enemies' children after the duration
        foreach (GameObject enemy in enemies)
        {
            // An enemy destroyed during the effect took its circle with it.
            if (enemy == null) continue;
            // Matches only the first child with the default clone name, so it relies on one circle
            // per enemy.
            Transform circleTransform = enemy.transform.Find("Circle(Clone)");
            if (circleTransform != null)
            {
                Destroy(circleTransform.gameObject);
            }
        }

        // Wait for the remaining cooldown time
        yield return new WaitForSeconds(cooldown - skillDuration);

        isSkillActive = false; // Set skill as inactive after cooldown
    }

    /// <summary>
    /// Copies the array into a list and back, so each call allocates a new array one element
    /// longer.
    /// </summary>
    public void AddEnemyToList(GameObject enemy)
    // Method to add a new enemy to the array
    {
        List<GameObject> newEnemies = new List<GameObject>(enemies);
        newEnemies.Add(enemy);
        enemies = newEnemies.ToArray();
    }
}
