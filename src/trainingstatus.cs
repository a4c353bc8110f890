using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts elapsed time and training kills, and offers the final quest at two kills.
/// </summary>
public class trainingstatus : MonoBehaviour
{
    public Text enemy;

    public GameObject finalhiddenquest;  //quest that appears when done killing

    private int enemycount;

    public int q5stat;
    public int q5status;

    public Text Timer;

    private bool finalQuestCompleted;

    public float startingTime = 0f;

    private bool gameEnded = false;

    void Start()
    {
        // Start reads the dungeon 1 count, but Update reads the training count from the first
        // frame.
        enemycount = GLOBALCONTROL.Instance.dungeonNO1enemies;

        //sequence quest
        q5status = QUESTSTATUS.Instance.quest5FINISH;

    }

    void Update()
    {
        enemycount = GLOBALCONTROL.Instance.trainingdungeonenemies;

        if (!gameEnded)
        {
            // Increase the starting time by the time passed in the current frame
            startingTime += Time.deltaTime;

            // Calculate the minutes and seconds
            float minutes = Mathf.FloorToInt(startingTime / 60);
            float seconds = Mathf.FloorToInt(startingTime % 60);

            // Update the Timer text to display the current time
            Timer.text = string.Format("{0:00}:{1:00}", minutes, seconds);

            enemy.text = enemycount.ToString();

            // Exact match: the quest shows only when the count is 2, and timing stops at that
            // moment.
            if (enemycount == 2)
            {
                gameEnded = true;
                finalhiddenquest.SetActive(true);
            }
            else
            {
                finalhiddenquest.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sets quest 5 finished once; later calls do nothing.
    /// </summary>
    public void Confirm()  //accept quest
    {
        if (!finalQuestCompleted)
        {
            finalQuestCompleted = true;

            q5stat = 1;
            QUESTSTATUS.Instance.quest5FINISH = q5stat;
        }
    }
}
