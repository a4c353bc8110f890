/*
 * Sweeps a rotating vision ray. Each frame it turns about z at rotationSpeed degrees per second
 * and casts a 2D ray along its right axis up to visionDistance. The line is drawn red to the hit
 * point, or green at full length when nothing is hit.
 */
using UnityEngine;

public class sampleenemy : MonoBehaviour
{
    public float rotationSpeed;
    public float visionDistance;
    public LineRenderer line;




    void Update()
    {
        line.SetPosition(0, transform.position);
        transform.Rotate(Vector3.forward * rotationSpeed * Time.deltaTime);
        // The ray uses this frame's new facing, while the line's start point was set before the
        // turn.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, visionDistance);
        if (hit.collider != null)
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);
            line.SetPosition(1, hit.point);
            line.startColor = Color.red;
            line.endColor = Color.red;
        }
        else
        {
            Debug.DrawLine(transform.position, transform.position + transform.right * visionDistance, Color.green);
            line.SetPosition(1, transform.position + transform.right * visionDistance);
            line.startColor = Color.green;
            line.endColor = Color.green;
        }
    }

}
