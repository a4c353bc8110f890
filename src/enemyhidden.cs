/*
 * Keeps one shared instance that counts disabled enemies and shows questPanel from the tenth one
 * on, but only while keyObject equals 1.
 */
using UnityEngine;

public class enemyhidden : MonoBehaviour
{
    public static enemyhidden instance;

    public int disabledEnemies;
    public GameObject questPanel;
    public int keyObject;

    void Awake()
    {
        // A second copy destroys its own GameObject, keeping the first one as instance.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void DisableEnemy()
    {
        disabledEnemies++;

        if (disabledEnemies >= 10 && keyObject == 1) // adjust the number accordingly
        {
            // Show the specific quest panel
            questPanel.SetActive(true);
        }
    }
}
