/*
 * Handles menu buttons. clickGame loads scene 5 if quests 5 and 6 were both started, scene 4 if
 * only quest 5 was, and nothing otherwise; the other buttons quit or load scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class retry : MonoBehaviour
{
    public int status5;
    public int status6;
    public void Start()
    {
        // Read once at Start, so clickGame uses the statuses as they were when the menu opened.
        status5 = QUESTSTATUS.Instance.quest5START;
        status6 = QUESTSTATUS.Instance.quest6START;
    }

    public void clickGame()
    {

        if (status5 == 1)
        {
            if(status6 == 1)
            {
                SceneManager.LoadScene(5);
            }
            else
            {
                SceneManager.LoadScene(4);
            }
        }

        Debug.Log("click");

  
    }

    public void QuitGame()
    {

        Debug.Log("QUIT");
        Application.Quit();
    }

     public void MainMenu()
    {
        SceneManager.LoadScene(1);
    }
}
