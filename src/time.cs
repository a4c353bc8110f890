/*
 * Counts down from 300 seconds, shows the time as mm:ss, and loads scene 7 when it runs out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class time : MonoBehaviour
{
    public Text timerText;
    public float startingTime = 300f;

    void Update()
    {
        startingTime -= Time.deltaTime;
        float minutes = Mathf.FloorToInt(startingTime/60);
        // For example, 125.4 seconds gives 2 and 5, shown as 02:05.
        float seconds = Mathf.FloorToInt(startingTime%60);

        timerText.text = string.Format("{0:00}:{1:00}",minutes, seconds);

        if(startingTime <= 0f)
        {
            SceneManager.LoadScene(7);
        }


    }
}
