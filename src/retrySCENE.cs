/*
 * Reloads the current scene by name and sets the time scale back to 1, since the time scale is
 * global and would carry over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class retrySCENE : MonoBehaviour
{
    public void OnRetryButtonClicked()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
       Time.timeScale = 1f;
    }
}
