/*
 * Springs the trap once: the first Player-tagged collider to enter plays the sound and fires the
 * animator's "isActive" trigger.
 */
using UnityEngine;

public class TrapsTrigger : MonoBehaviour
{
    public Animator anim;
    [SerializeField] private AudioSource trapSFX;
    private bool trap = true;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") && trap)
        {
            // Cleared before anything else, so later entries do nothing.
            trap = false;
            trapSFX.Play();
            anim.SetTrigger("isActive");
        }
    }

}
