/*
 * Drives the dungeon objective display from the shared enemy count and key flag. Each objective
 * turns green with a check mark once it is met. When at least one enemy is counted and the key is
 * held, a hidden final quest is offered. Confirm accepts it once: it clears the enemies, starts
 * the riddle and timer, and marks quest 5 finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class status : MonoBehaviour
{
    public Text key;

    public Text FIND;

    public Text enemykill;  //text for did you kill 20 enemies

    public Text enemyprompt; //Text for prompt if done killing 20 enemies

    public Text enemytotal;

    public Text enemy;

    public GameObject finalhiddenquest;  //quest that appears when done killing

    public GameObject Timer;
    private int enemycount;
    private int keystatus;

    public int q5stat;
    public int q5status;

    //sequence Quest
    public GameObject FIRSTRIDDLE;
    public GameObject currentObjective;
    public GameObject riddleObjective;
    public GameObject[] Enemies;


    /// <summary>
    /// Set by Confirm; it keeps the hidden quest hidden afterwards and makes later Confirm calls do
    /// nothing.
    /// </summary>
    private bool finalQuestCompleted;

    void Start()
    {
        enemycount = GLOBALCONTROL.Instance.dungeonNO1enemies;

        //sequence quest
        q5status = QUESTSTATUS.Instance.quest5FINISH;

        keystatus = GLOBALCONTROL.Instance.key;

        key.color = Color.red;
    }

    void Update()
    {
        enemycount = GLOBALCONTROL.Instance.dungeonNO1enemies;

        keystatus = GLOBALCONTROL.Instance.key;

        enemy.text = enemycount.ToString();

        // For example, a count of 1 with key 1 shows the quest; a missing condition, or a quest
        // already accepted, hides it.
        if (enemycount >= 1 && keystatus == 1 && !finalQuestCompleted)
        {
            finalhiddenquest.SetActive(true);
        }
        else
        {
            finalhiddenquest.SetActive(false);
        }

        //show if door is open
        if (keystatus == 1)
        {

            // Nothing turns these back to red during the scene, since only Start sets red.
            key.text = "✔";
            key.color = Color.green;
            FIND.text = "Find the key";
            FIND.color = Color.green;

        }

        //show if enemy is killed
        if (enemycount >= 1)
        {
            enemykill.color = Color.green;
            enemytotal.color = Color.green;
            enemyprompt.color = Color.green;
            enemyprompt.text = "✔";
        }
    }

    public void Confirm()  //accept quest
    {
        if (!finalQuestCompleted)
        {
            //disable all enemy
            foreach (GameObject enemy in Enemies)
            {
                enemy.SetActive(false);
            }

            FIRSTRIDDLE.SetActive(true);
            finalQuestCompleted = true;
            Timer.SetActive(true);
            finalhiddenquest.SetActive(false);
            currentObjective.SetActive(false);
            riddleObjective.SetActive(true);

            q5stat = 1;
            // Marks quest 5 finished in the shared status so it outlives this scene object.
            QUESTSTATUS.Instance.quest5FINISH = q5stat;
        }
    }
}
