/*
 * Quest-giver logic for quest 1. While the target is within 1.5 units, it shows the quest dialogue
 * until quest 1 is accepted and a random dialogue after that, and it hides both when the target
 * leaves. It hides the quest icon once quest 1 is started or finished, and keeps the NPC upright.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NPCINTERACTION : MonoBehaviour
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

    public GameObject questicon;



    // Start is called before the first frame update
    void Start()
    {
        q1status = QUESTSTATUS.Instance.quest1START;
        q1finish = QUESTSTATUS.Instance.quest1FINISH;

        // Acceptance carried over from an earlier scene marks quest 1 finished on load; for
        // example, accept, leave and return, and quest1FINISH becomes 1.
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
            if (targetCollision == false)
            {
                Debug.Log("the player is near");

                // Only 1 (accepted) switches to the random dialogue; a declined quest (2) shows
                // the quest dialogue again.
                if(QUESTSTATUS.Instance.quest1START == 1)
                {
                    randomdialogue.SetActive(true);
                }
                else
                {
                    DIALOGUEPANEL.SetActive(true);
                }
            }
        }
        else
        {
            DIALOGUEPANEL.SetActive(false);
            randomdialogue.SetActive(false);
        }

        // q1finish is only set in Start, so right after acceptance the icon hides through q1status
        // on the next frame.
        if(q1status == 1 || q1finish == 1)
        {
            questicon.SetActive(false);
        }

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
