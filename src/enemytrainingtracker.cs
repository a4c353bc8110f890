/*
 * Counts defeated training enemies and mirrors the running total into GLOBALCONTROL every frame,
 * so it persists across scenes. uiPanel is shown when that total reaches 1 or when this scene's
 * tally reaches enemyThreshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class enemytrainingtracker : MonoBehaviour
{

    public int enemiesDefeated;
    public Text Objective;
    public GameObject uiPanel;
    public int enemyThreshold = 1;
    public int enemycount;

   

    private void Start()
    {
        enemycount = GLOBALCONTROL.Instance.trainingdungeonenemies;
    }
    public void Update()
    {
        
        GLOBALCONTROL.Instance.trainingdungeonenemies = enemycount;
        
    }
    public void Add_DefeatedEnemy()
    {
        enemiesDefeated++;
        enemycount++;
        Objective.text = enemiesDefeated.ToString();

        // enemycount starts from the carried total, and enemiesDefeated starts from zero. With
        // both at 0, the first defeat makes each 1, so both checks open the panel.
        if(enemycount == 1)
        {
            uiPanel.SetActive(true);
            Debug.Log("enemycount" + enemycount);
        }

        if (enemiesDefeated == enemyThreshold) // arbitrary number
        {
            uiPanel.SetActive(true);
            Debug.Log("enemies Defeated" + enemiesDefeated);
        }
    }
}
