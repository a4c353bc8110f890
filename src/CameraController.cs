/*
 * Glides the camera toward the player and switches the target to the enemy while the two are
 * within distanceToEnemy, going back to the player focusTime seconds after they separate.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public float smoothTime = 0.3f;
    public float focusTime = 1f;
    public float distanceToEnemy = 5f;

    public Transform player;
    public Transform enemy;

    private Vector3 velocity = Vector3.zero;
    private Transform target;
    private bool focusingOnEnemy = false;
    private float focusStartTime;

    void Start()
    {
        target = player;
    }

    void Update()
    {
        if (Vector3.Distance(player.position, enemy.position) < distanceToEnemy)
        {
            target = enemy;
            focusingOnEnemy = true;
            // Reset on every close frame, so the timer only runs once they are apart.
            focusStartTime = Time.time;
        }

        if (focusingOnEnemy && Time.time - focusStartTime > focusTime)
        {
            target = player;
            focusingOnEnemy = false;
        }

        // Moves by smoothTime × deltaTime of the gap, for example 0.3 × 0.016 ≈ 0.5% per frame at
        // 60 fps.
        transform.position = Vector3.Lerp(transform.position, target.position, smoothTime * Time.deltaTime);

        transform.LookAt(target);
    }
}
