/*
 * Runs a timed training quest. Confirm swaps the quest panel for the objective, records quest 4 as
 * started and starts the clock. While the clock runs, Update shows the elapsed time as mm:ss. Once
 * the shared kill counter reaches 5, it stops the clock, shows completion and grants skill flags
 * in GLOBALCONTROL. Kill and death counts are copied into their text fields every frame, whether
 * or not the clock runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class TRAININGQUEST : MonoBehaviour
{
    public GameObject GAMEOBJECTIVE;
    public GameObject QUEST;
    public GameObject TRIGGER;
    public int QUEST4;

    public Text timerText;
    public Text questText;
    public Text countkill;
    public Text enemiesdefeatedtext;

    public Text deathText;
    public Text playerdeathtext;

    private int enemycount;
    private float startTime;
    private bool timerStarted;

    public GameObject QUESTCOMPLETE;
    public int confirmstatus = 1;

    public int killcount;
    public int deathCount;


    void Start() //start timer only when pressed CONFIRM
    {
        QUEST4 = QUESTSTATUS.Instance.quest4START;
        timerStarted = false;
    }

    void Update()
    {
        enemycount = GLOBALCONTROL.Instance.trainingdungeonenemies;


        if (timerStarted == true)
        {
            // Seconds since StartTimer, measured in scaled game time.
            float t = Time.time - startTime;

            // Whole seconds are split into two-digit minutes and seconds, e.g. 125.7 becomes
            // 02:05.
            string minutes = ((int)t / 60).ToString("00");
            string seconds = ((int)t % 60).ToString("00");

            timerText.text = minutes + ":" + seconds;
            questText.text = minutes + ":" + seconds;

            // Clearing timerStarted below stops this block from running again, so completion and
            // the skill grant happen once per Confirm.
            if (enemycount == 5)
            {
                timerStarted = false;
                QUESTCOMPLETE.SetActive(true);
                GAMEOBJECTIVE.SetActive(false);

                // With t = 95 and no deaths, both flags are set. With t = 130 and one death,
                // neither of the first two tests holds, so the last branch sets only the hint
                // flag.
                if (t <= 120f && GLOBALCONTROL.Instance.trainingdungeondeaths == 0)//2mins
                {
                    GLOBALCONTROL.Instance.revealSkill = true;
                    GLOBALCONTROL.Instance.hintSkill = true;
                    
                    Debug.Log("Reveal Skill Unlocked");
                }
                else if (t >= 121f && GLOBALCONTROL.Instance.trainingdungeondeaths > 1)
                {
                    GLOBALCONTROL.Instance.hintSkill = true;
                    Debug.Log("Hint Skill Unlocked");
                }
                else
                {
                    GLOBALCONTROL.Instance.hintSkill = true;
                    Debug.Log("Hint Skill Unlocked");
                }
            }
        }

        killcount = GLOBALCONTROL.Instance.trainingdungeonenemies;
        countkill.text = killcount.ToString();

        killcount = GLOBALCONTROL.Instance.trainingdungeonenemies;
        enemiesdefeatedtext.text = killcount.ToString();

        deathCount = GLOBALCONTROL.Instance.trainingdungeondeaths;
        deathText.text = deathCount.ToString();

        deathCount = GLOBALCONTROL.Instance.trainingdungeondeaths;
        playerdeathtext.text = deathCount.ToString();


    }

    public void Confirm()
    {
        //start timer
        StartTimer();
        GAMEOBJECTIVE.SetActive(true);
        QUEST.SetActive(false);
        TRIGGER.SetActive(false);
        // Stores confirmstatus, 1 by default, as quest 4's start status in the shared quest state.
        QUESTSTATUS.Instance.quest4START = confirmstatus;
    }
    public void StartTimer()
    {
        startTime = Time.time;
        timerStarted = true;
    }
}
