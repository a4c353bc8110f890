using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;

/// <summary>
/// Swaps light colours and the music track together.
/// </summary>
public class LIGHTCONTROL : MonoBehaviour
{
    public Light2D[] lights;
    public Light2D globalLight;
    public AudioClip backgroundMusic;
    public AudioClip dangermusic;
    public AudioSource audioSource;

    // Function to turn all lights red

    public void TurnLightsRed()
    {
        // Only the listed lights turn red; globalLight keeps its colour.
        foreach (var light in lights)
        {
            light.color = Color.red;  // Change color to red
        }

        // Mute the danger music
        audioSource.Stop();

        // Switch to background music
        audioSource.clip = backgroundMusic;
        audioSource.loop = true;  // Make sure background music loops
        audioSource.Play();
    }





    // Function to reset all lights
    public void ResetLights()
    {
        

        foreach (var light in lights)
        {
            light.color = Color.white;  // Reset color to default
        }

        // Reset global light
        globalLight.color = Color.white;  // Reset global light color

        // Stopping first makes the new clip start from its beginning.
        audioSource.Stop();

        // Switch to danger music and play it
        audioSource.clip = dangermusic;
        
        audioSource.Play();  // Play danger music
    }
}
