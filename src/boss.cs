/*
 * Loads build scene 7 as soon as an object tagged Player enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class boss : MonoBehaviour
{
   private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("HIT");
            SceneManager.LoadScene(7);
        }
    }       
}
