using UnityEngine;

/// <summary>
/// Shows or hides a panel when the Target comes within range and the interact key is pressed; the
/// minimap is hidden while the panel is shown.
/// </summary>
public class interactable : MonoBehaviour
{
    public GameObject panel; // Reference to the panel GameObject
    public KeyCode interactKey = KeyCode.E; // The key to interact with the object
    public float range = 5f; // The range in which the trigger is active

    private bool inRange = false;
    private bool panelActive = false;
    public Transform Target;
    public GameObject Eprompt;
    public GameObject minimap;

    private void Update()
    {
        // Check if the player is within the trigger range
        if (Vector3.Distance(transform.position, Target.position) <= range)
        {
            // The prompt is toggled only on entering or leaving range, not every frame.
            if (!inRange)
            {
                inRange = true;
                Debug.Log("Player entered range");
                Eprompt.SetActive(true);
            }

            // Check if the panel is assigned and the player presses the interact key
            if (Input.GetKeyDown(interactKey))
            {
                if (panel != null)
                {
                    // Tracks visibility in its own flag, so a panel hidden elsewhere still counts
                    // as active here until the next key press.
                    if (panelActive)
                    {
                        // Hide the panel if it's already active
                        panel.SetActive(false);
                        panelActive = false;
                        Debug.Log("Panel hidden");
                        minimap.SetActive(true);
                    }
                    else
                    {
                        // Show the panel if it's not active
                        panel.SetActive(true);
                        panelActive = true;
                        Debug.Log("Panel shown");
                        minimap.SetActive(false);
                    }
                }
                else
                {
                    Debug.LogError("Panel is not assigned to the GameObjectTrigger component!");
                }
            }
        }
        else if (inRange)
        {
            inRange = false;
            Debug.Log("Player exited range");
            Eprompt.SetActive(false);
        }
    }
}
