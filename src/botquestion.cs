/*
 * Drives a simpler quiz battle that moves between fixed question objects. CORRECTANSWER hides
 * PREVIOUSQUESTION, shows NEXTQUESTION and lowers enemy health, while WRONGANSWER only logs.
 */
using UnityEngine;

public class botquestion : MonoBehaviour
{
    public GameObject PREVIOUSQUESTION;
    public GameObject NEXTQUESTION;
    public GameObject ENDQUESTION;
    public GameObject NEXTQUEST;
    public int enemymaxHealth = 80;
    public int enemycount;

    public healthbar Enemyhealthbar;
    // Start is called before the first frame update
    void Start()
    {
       Enemyhealthbar.SetMaxHealth(enemymaxHealth);
    }

    // Update is called once per frame
    void Update()
    {
        if (enemycount == 3)
        {
            NEXTQUEST.SetActive(true);
        }
    }

    public void CORRECTANSWER()
    {

        enemymaxHealth -= 20;
        Enemyhealthbar.SetHealth(enemymaxHealth);
        NEXTQUESTION.SetActive(true);
        PREVIOUSQUESTION.SetActive(false);
        // From 80, the fourth correct answer reaches 0 and increments enemycount, which is also
        // copied to QUESTSTATUS. Update shows NEXTQUEST once the count reaches three.
        if (enemymaxHealth <= 0)
        {
            //enemy defeated
            enemycount += 1;
            QUESTSTATUS.Instance.enemydefeated = enemycount;
        }
    }

    public void WRONGANSWER()
    {
        Debug.Log("WRONG ANSWER!!");
    }
}
