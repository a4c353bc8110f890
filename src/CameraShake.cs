/*
 * Fires the animator's isShaking trigger when a Player-tagged collider enters.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public Animator anim;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            anim.SetTrigger("isShaking");
        }
    }
}
