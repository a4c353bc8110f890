/*
 * Setting start to true shakes the object for duration seconds. Each frame it offsets the start
 * position by a random point in the unit sphere, scaled by the curve at the elapsed fraction, and
 * then puts the object back where it began.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class shake : MonoBehaviour
{
    public float duration = 5f;
    public AnimationCurve curve;
    public bool start;

    void Update()
    {
        if (start)
        {
            // Cleared first, so one request starts one coroutine.
            start = false;
            StartCoroutine(Shaking());
        }
    }

    IEnumerator Shaking()
    {
        Vector3 StartPosition = transform.position;
        float elapsedTime = 0f;
        while (elapsedTime < duration)
        {
            elapsedTime += Time.deltaTime;
            // E.g. 2.5 s into a 5 s shake samples the curve at 0.5.
            float strength = curve.Evaluate(elapsedTime / duration);
            transform.position = StartPosition + Random.insideUnitSphere * strength;
            yield return null;
        }
        // Restores the exact start position, whatever offset the last frame left.
        transform.position = StartPosition;
    }
}
