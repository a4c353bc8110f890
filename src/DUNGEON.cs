/*
 * Each frame measures the distance to target. Within 0.5 units it shows the dialogue panel and
 * records quest 3 as finished in QUESTSTATUS; farther away it hides the panel. The rotation is
 * reset to identity every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DUNGEON : MonoBehaviour
{

    private float speed = 1.7f;
    private float range;
    public Animator transition;
    public Transform target;
    bool targetCollision = false;
    public static bool GameIsPaused;
    public GameObject DIALOGUEPANEL;

    public GameObject randomdialogue;
    private Rigidbody2D rb;

    public GameObject questcomplete;
    public int q3status;
    public int q3finish;
    public GameObject warning;
    private float minDistance = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        q3status = QUESTSTATUS.Instance.quest3START;
        q3finish = QUESTSTATUS.Instance.quest3FINISH;
    }


    // Update is called once per frame
    void Update()
    {


        //load check variable
        q3status = QUESTSTATUS.Instance.quest3START;
        //check distance between two gameobjects
        range = Vector2.Distance(transform.position, target.position);
        if (range < minDistance)
        {
            if(targetCollision == false)
            {
                DIALOGUEPANEL.SetActive(true);
                Debug.Log("the player is near");
                // Written again on every frame the player stays close.
                q3finish = 1;
                QUESTSTATUS.Instance.quest3FINISH = q3finish;
            }

        }
        else{
            DIALOGUEPANEL.SetActive(false);
        }
        // Keeps the object upright whatever physics does to its rotation.
        transform.rotation = Quaternion.identity; 
    
    }

    /// <summary>
    /// Shows the quest-complete UI only once q3finish has been set to 1 by the distance check.
    /// </summary>
    void QUEST1COMPLETED()
    {
        if (q3finish == 1)
        {
            questcomplete.SetActive(true);
        }
    }

    /// <summary>
    /// The one-second wait lets the transition animation play before DungeonNumberTwo loads.
    /// </summary>
    private IEnumerator LoadDungeon()
    {
        transition.SetTrigger("Start");

        yield return new WaitForSeconds(1);

        SceneManager.LoadScene("DungeonNumberTwo");
    }
}
