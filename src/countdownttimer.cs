using UnityEngine;
using TMPro;
using System.Threading;
using UnityEngine.UI;

public class countdownttimer : MonoBehaviour
{
    /// <summary>
    /// The countdown starts at 300 seconds.
    /// </summary>
    private float startTime = 300;
    private float currentTime;
    [SerializeField]
    private Text Timer;



    // Start is called before the first frame update
    void Start()
    {
        currentTime = startTime;

    }


    

    // Update is called once per frame
    void Update()
    {
        // Uses scaled time, so the countdown halts while Time.timeScale is 0.
        currentTime -= 1 * Time.deltaTime;
        // Stops at zero rather than counting on into negative values.
        if (currentTime < 0) currentTime = 0;
        Timer.text = currentTime.ToString();


    }

}
