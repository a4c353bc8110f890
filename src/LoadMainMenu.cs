using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Goes to "TitleS2" after 60 seconds, or half a second after any key press.
/// </summary>
public class LoadMainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(OpeningSceneTimer());
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.anyKeyDown)
        {
            // Each key press queues another load, so several presses schedule several loads.
            Invoke("LoadMenu", 0.5f);
        }
    }

    IEnumerator OpeningSceneTimer()
    {
        yield return new WaitForSeconds(60);
        SceneManager.LoadScene("TitleS2");
    }

    public void LoadMenu()
    {
        SceneManager.LoadScene("TitleS2");
    }
}
