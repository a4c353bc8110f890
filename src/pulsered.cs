/*
 * Pulses an image between white and red while the shared health is 20 or lower. One looping
 * coroutine starts when health drops to that level. It stops, and the image is reset to white,
 * once health rises above 20.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pulsered : MonoBehaviour
{
    public int health;
    public GameObject redPulseObject;
    /// <summary>
    /// Holds the running pulse, so Update starts at most one and can stop exactly that one.
    /// </summary>
    private IEnumerator pulseRedCoroutine;

    public void Start()
    {
        health = GLOBALCONTROL.Instance.maxHP;
    }

    void Update()
    {
        health = GLOBALCONTROL.Instance.maxHP;

        if (health <= 20)
        {
            if (pulseRedCoroutine == null)
            {
                pulseRedCoroutine = PulseRed();
                StartCoroutine(pulseRedCoroutine);
            }

            
        }
        else
        {
            if (pulseRedCoroutine != null)
            {
                StopCoroutine(pulseRedCoroutine);
                pulseRedCoroutine = null;
                redPulseObject.GetComponent<Image>().color = Color.white;
            }
        }
    }

    private IEnumerator PulseRed()
    {
        while (true)
        {
            float t = 0f;
            // t grows by frame time, so each fade takes about one second and a full
            // white-red-white cycle about two.
            while (t < 1f)
            {
                redPulseObject.GetComponent<Image>().color = Color.Lerp(Color.white, Color.red, t);
                // The frame wait comes before time is added, so each fade's first frame uses t =
                // 0.
                yield return null;
                t += Time.deltaTime;
            }

            t = 0f;
            while (t < 1f)
            {
                redPulseObject.GetComponent<Image>().color = Color.Lerp(Color.red, Color.white, t);
                yield return null;
                t += Time.deltaTime;
            }
        }
    }
}
