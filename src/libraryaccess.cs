/*
 * Keeps a library object visible only while quest 3 is both started and finished. It polls the
 * shared quest status every frame, so the object follows any change at once.
 */
using UnityEngine;

public class libraryaccess : MonoBehaviour
{
    public int quest3start;
    public int quest3finish;
    public GameObject librarystuff;

    void Start()
    {
        quest3start = QUESTSTATUS.Instance.quest3START;
        quest3finish = QUESTSTATUS.Instance.quest3FINISH;
    }

    private void Update()
    {
        quest3start = QUESTSTATUS.Instance.quest3START;
        quest3finish = QUESTSTATUS.Instance.quest3FINISH;
        // Any other pair of values, such as 1 and 0, hides the object.
        if(quest3start == 1&& quest3finish == 1)
        {
            librarystuff.SetActive(true);
        }
        else
        {
            librarystuff.SetActive(false);
        }
    }
}
