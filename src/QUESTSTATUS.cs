/*
 * Holds quest progress as a singleton that survives scene loads; other components read and write
 * its integer fields through Instance.
 */
using UnityEngine;

public class QUESTSTATUS : MonoBehaviour
{
    public static QUESTSTATUS Instance;

    public int quest1START;
    public int quest1FINISH;

    public int quest2START;
    public int quest2FINISH;

    public int quest3START;
    public int quest3FINISH;

    public int quest4START;
    public int quest4FINISH;

    public int quest5START;
    public int quest5FINISH;

    public int quest6START;
    public int quest6FINISH;

    public int enemycount;
    public int enemydefeated;

    public int subquest;


    private void Awake()
    {
        // The first instance becomes Instance and persists; any later copy, such as one in a
        // reloaded scene, destroys its own GameObject, so only one set of values exists.
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }
}
