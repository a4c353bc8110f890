/*
 * Wires two UI toggles to flip the mute state of two audio sources, and offers a method that flips
 * another component's enabled flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUTEAUDIO : MonoBehaviour
{
    public Toggle muteToggle;
    public AudioSource audioSource;
    public AudioSource audioSource1;
    public MonoBehaviour scriptToDisable;  // Reference to the script to disable
    public Toggle disableToggle;

    public void Start()
    {
        // The toggle's new value is ignored; each change simply flips mute, so the sound depends
        // on the starting mute value rather than on isOn.
        muteToggle.onValueChanged.AddListener((a) =>
        {
            ToggleAudio();
        });



        disableToggle.onValueChanged.AddListener((a) =>
        {
            ToggleMusic();
        });
    }

    public void ToggleAudio()
    {
        audioSource.mute = !audioSource.mute;
    }

    public void ToggleMusic()
    {
        audioSource1.mute = !audioSource1.mute;
    }


    public void ToggleScriptComponent()
    {
        scriptToDisable.enabled = !scriptToDisable.enabled;
    }
}
