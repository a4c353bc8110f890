/*
 * Patrols by walking to a random patrol point, waiting startWaitTime seconds there, then choosing
 * another random point, which may be the same one.
 */
using UnityEngine;

public class HostileAI : MonoBehaviour
{
    public float speed;
    private float waitTime;
    public float startWaitTime;

    public Transform[] patrolPoints;
    private int randomSpots;
    public Animator hostile;

    // Start is called before the first frame update
    void Start()
    {
        waitTime = startWaitTime;

        // Random.Range on ints excludes the maximum, so it returns a valid index; an empty
        // patrolPoints array makes Update throw.
        randomSpots = Random.Range(0, patrolPoints.Length);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, patrolPoints[randomSpots].position, speed * Time.deltaTime);

        hostile.SetBool("isRunning", true);

        // Within 0.2 units counts as arrived; isRunning is set false after the true above, so it
        // stays false while waiting.
        if (Vector2.Distance(transform.position, patrolPoints[randomSpots].position) < 0.2f)
        {
            if (waitTime <= 0)
            {
                randomSpots = Random.Range(0, patrolPoints.Length);
                waitTime = startWaitTime;
            }
            else
            {
                waitTime -= Time.deltaTime;
            }

            hostile.SetBool("isRunning", false);
        }
    }
}
