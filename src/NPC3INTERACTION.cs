/*
 * Opens a dialogue panel while the target is within 1.5 units. Once quest 2 is accepted, it writes
 * 1 to both quest1FINISH and quest2FINISH in QUESTSTATUS and shows the quest-complete object.
 * Rotation is reset to identity every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NPC3INTERACTION : MonoBehaviour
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

    public int q2status;

    public int q2finish;

    // Start is called before the first frame update
    void Start()
    {
        q2status = QUESTSTATUS.Instance.quest2START;
        q2finish = QUESTSTATUS.Instance.quest2FINISH;

        if (q2finish == 1)
        {
            q2finish = 1;
            QUESTSTATUS.Instance.quest2FINISH = q2finish;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // quest2START is re-read each frame, so accepting through QUEST2TRIGGER takes effect
        // without reloading the scene.
        q2status = QUESTSTATUS.Instance.quest2START;
        range = Vector2.Distance(transform.position, target.position);

        if (range < minDistance)
        {
            // targetCollision stays false in this class, so this runs on every frame the target is
            // in range and rewrites the same values.
            if (targetCollision == false)
            {
                DIALOGUEPANEL.SetActive(true);
                Debug.Log("the player is near");

                if (q2status == 1)
                {
                    q2finish = 1;
                    QUESTSTATUS.Instance.quest1FINISH = q2finish;
                    QUESTSTATUS.Instance.quest2FINISH = q2finish;
                    questcomplete.SetActive(true);
                }

            }
        }
        else
        {
            // Only the dialogue panel hides when the target leaves; the quest-complete object
            // stays as it is.
            DIALOGUEPANEL.SetActive(false);
        }

        transform.rotation = Quaternion.identity;

    }

    void QUEST1COMPLETED()
    {
        if(q2finish == 1)
        {
            questcomplete.SetActive(true);
        }
    }

}
