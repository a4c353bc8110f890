/*
 * Jumps this object between pointA and pointB at random intervals, drawing a new interval between
 * the min and max after each jump.
 */
using UnityEngine;

public class enemyTELEPORT : MonoBehaviour
{
    public Transform pointA;
    public Transform pointB;
    public float minTeleportInterval = 2.0f;
    public float maxTeleportInterval = 4.0f;
    private float timeSinceLastTeleport;
    private float teleportInterval;

    private void Start()
    {
        // teleportInterval is still 0 here, so the counter starts at 0 and the first jump waits
        // one full drawn interval.
        timeSinceLastTeleport = teleportInterval;
        teleportInterval = Random.Range(minTeleportInterval, maxTeleportInterval);
    }

    private void Update()
    {
        timeSinceLastTeleport += Time.deltaTime;

        if (timeSinceLastTeleport >= teleportInterval)
        {
            TeleportToRandomPoint();
            teleportInterval = Random.Range(minTeleportInterval, maxTeleportInterval);
            timeSinceLastTeleport = 0f;
        }
    }

    private void TeleportToRandomPoint()
    {
        // Random.Range(0, 2) with ints returns 0 or 1 evenly, so the same point can repeat.
        Vector3 destination = Vector3.zero;

        // Randomly select teleport points
        if (Random.Range(0, 2) == 0)
        {
            destination = pointA.position;
        }
        else
        {
            destination = pointB.position;
        }

        transform.position = destination;
    }
}
