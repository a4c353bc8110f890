/*
 * Loads the Combat1 scene as soon as this object collides with a GameObject named exactly Enemy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CollPlayer : MonoBehaviour
{
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "Enemy")
        {
            SceneManager.LoadScene("Combat1");
        }
    }
}
