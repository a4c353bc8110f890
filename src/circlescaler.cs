/*
 * Pulses this object's scale up and down between minScale and maxScale, changing all axes by speed
 * per second.
 */
using UnityEngine;

public class circlescaler : MonoBehaviour
{
    public float maxScale = 1.2f;
    public float minScale = 0.8f;
    public float speed = 1f;

    private bool growing = true;

    private void Update()
    {
        if (growing)
        {
            transform.localScale += Vector3.one * speed * Time.deltaTime;

            // Only x is checked. With speed 1, a full sweep from 0.8 to 1.2 takes 0.4 seconds.
            if (transform.localScale.x >= maxScale)
            {
                growing = false;
            }
        }
        else
        {
            transform.localScale -= Vector3.one * speed * Time.deltaTime;

            if (transform.localScale.x <= minScale)
            {
                growing = true;
            }
        }
    }
}
