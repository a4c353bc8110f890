/*
 * Switches between background and combat music each frame, depending on whether any question
 * object is active in the hierarchy.
 */
using UnityEngine;


public class audiocontroller : MonoBehaviour
{
    public AudioClip bgAudioClip;
    public AudioClip combatSceneAudioClip;
    public GameObject[] questionGameObjects; // Assign your question GameObjects in the Inspector

    public AudioSource audioSource;
    private bool inCombatScene = false;

    private void Start()
    {
        audioSource.clip = bgAudioClip;
        audioSource.loop = true; // Play the BG audio in a loop
        audioSource.Play();
    }

    private void Update()
    {
        bool questionGameObjectActive = false;

        // One active question is enough to count as combat.
        foreach (var textObject in questionGameObjects)
        {
            if (textObject.activeInHierarchy)
            {
                questionGameObjectActive = true;
                break;
            }
        }

        // inCombatScene records which clip is loaded, so the track changes only on a transition
        // instead of restarting every frame. Returning to the background plays that clip once
        // rather than looping it.
        if (questionGameObjectActive && !inCombatScene)
        {
            audioSource.Stop();
            audioSource.clip = combatSceneAudioClip;
            audioSource.loop = true;
            audioSource.Play();
            inCombatScene = true;
        }
        else if (!questionGameObjectActive && inCombatScene)
        {
            audioSource.Stop();
            audioSource.clip = bgAudioClip;
            audioSource.loop = false; // Don't loop the BG audio
            audioSource.Play();
            inCombatScene = false;
        }
    }
}
