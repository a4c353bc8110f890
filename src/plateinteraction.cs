/*
 * Finishes quest 3 when this object comes within 1.5 units of a target. The check runs once on
 * load and then every frame, and the result is written into the shared quest status. A dialogue
 * panel is shown while the target is close and hidden once it moves farther away.
 */
using UnityEngine;

public class plateinteraction : MonoBehaviour
{
    private float range;
    private float minDistance = 1.5f;
    public Animator transition;

    public Transform target;
    private float speed = 1.7f;
    private bool targetCollision;
    public static bool GameIsPaused;

    public GameObject DIALOGUEPANEL;
    public GameObject randomdialogue;
    private Rigidbody2D rb;
    public GameObject questcomplete;

    public int q3status;
    public int q3finish;

    void Start()
    {
        //PROCEDURAL QUESTS
        q3status = QUESTSTATUS.Instance.quest3START;

        // Quest 3 is finished on load only if it is started and the target is already in range.
        if (q3status == 1 && Vector2.Distance(transform.position, target.position) < minDistance)
        {
            q3finish = 1;
            QUESTSTATUS.Instance.quest3FINISH = q3finish;
        }
    }

    void Update()
    {
        //PROCEDURAL QUESTS
        q3status = QUESTSTATUS.Instance.quest3START;

        // The 2D distance ignores z, so a target 1.2 units away passes the 1.5 check.
        range = Vector2.Distance(transform.position, target.position);

        if (range < minDistance)
        {
            if (!targetCollision)
            {
                DIALOGUEPANEL.SetActive(true);
                Debug.Log("the player is near");
                // Only a started quest 3 (value 1) is marked finished; with any other value the
                // dialogue still shows.
                if (q3status == 1)
                {
                    q3finish = 1;
                    QUESTSTATUS.Instance.quest3FINISH = q3finish;
                    questcomplete.SetActive(true);
                }              
            }
        }
        else
        {
            DIALOGUEPANEL.SetActive(false);
        }
        // Rotation is reset every frame, so the object stays unrotated.
        transform.rotation = Quaternion.identity;
    }

    void QUEST1COMPLETED()
    {
        //PROCEDURAL QUESTS
        if (q3finish == 1)
        {
            questcomplete.SetActive(true);
        }
    }
}
