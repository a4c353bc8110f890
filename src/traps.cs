using UnityEngine;

/// <summary>
/// Activates one random object when the player collides with the trap.
/// </summary>
public class traps : MonoBehaviour
{
    public GameObject[] objectsToActivate;


    private void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("HIT");

        // Tag must be exactly "Player"; other collisions only log.
        if (collision.gameObject.tag == "Player")
        {
            // Randomly select an object from the array and enable it
            int randomIndex = Random.Range(0, objectsToActivate.Length);
            objectsToActivate[randomIndex].SetActive(true);
        }
    }

}
