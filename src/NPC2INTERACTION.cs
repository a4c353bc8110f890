/*
 * Opens a dialogue panel while the target is within 1.5 units. Once quest 1 is accepted, it marks
 * quest 1 finished in QUESTSTATUS and shows the quest-complete object. It hides the quest icon
 * based on its own q2 fields and resets its rotation every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NPC2INTERACTION : MonoBehaviour
{
    float range;
    public Animator transition;
    public Transform target;
    private float speed = 1.7f;
    float minDistance = 1.5f;

    private bool targetCollision = false;

    public static bool GameIsPaused = false;

    public GameObject DIALOGUEPANEL;

    public GameObject randomdialogue;

    Rigidbody2D rb;

    public GameObject questcomplete;

    public int q1status;

    public int q1finish;

    public int q2status;

    public int q2finish;

    public GameObject questicon;



    // Start is called before the first frame update
    void Start()
    {
        // If quest 1 was accepted before this scene loaded, it counts as finished straight away.
        q1status = QUESTSTATUS.Instance.quest1START;
        q1finish = QUESTSTATUS.Instance.quest1FINISH;

        if (q1status == 1)
        {
            q1finish = 1;
            QUESTSTATUS.Instance.quest1FINISH = q1finish;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        q1status = QUESTSTATUS.Instance.quest1START;
        range = Vector2.Distance(transform.position, target.position);

        if (range < minDistance)
        {
            // targetCollision is never set true in this class, so this branch runs on every frame
            // the target is in range.
            if (targetCollision == false)
            {
                DIALOGUEPANEL.SetActive(true);
                Debug.Log("the player is near");

                if (q1status == 1)
                {
                    q1finish = 1;
                    QUESTSTATUS.Instance.quest1FINISH = q1finish;
                    questcomplete.SetActive(true);
                }

            }
        }
        else
        {
            DIALOGUEPANEL.SetActive(false);
        }

        // q2status and q2finish are not read from QUESTSTATUS here, so only values set in the
        // Inspector or by other code decide this.
        if(q2status == 1 || q2finish == 1)
        {
            questicon.SetActive(false);
        }

        // Keeps the NPC upright whatever rotated it during the frame.
        transform.rotation = Quaternion.identity;

    }

    void QUEST1COMPLETED()
    {
        if(q1finish == 1)
        {
            questcomplete.SetActive(true);
        }
    }

}
