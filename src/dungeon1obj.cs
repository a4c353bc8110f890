/*
 * Quest trigger for quest 5: a 2D collision opens the combat panel; Confirm closes it, hides the
 * trigger and heal trigger, shows the objective and records the quest as started with value 1.
 * Start copies both quest values into fields.
 */
using UnityEngine;

public class dungeon1obj : MonoBehaviour
{
    public GameObject CombatPanel1;
    public GameObject CONFIRM;
    public GameObject trigger;
    public int quest1DBstatus;
    public GameObject objective;
    public int status;
    public int q5status;
    public GameObject questICON;

    public GameObject triggerheal;
    void Start()
    {
        quest1DBstatus = GLOBALCONTROL.Instance.quest1;
        q5status= QUESTSTATUS.Instance.quest5START;
    }

    public void Pause()
    {
        CombatPanel1.SetActive(true);
        
    }

    public void Confirm()
    {
        CombatPanel1.SetActive(false);
        trigger.SetActive(false);
        objective.SetActive(true);
        triggerheal.SetActive(false);
        status=1;
        // Written to the shared QUESTSTATUS instance so other scripts reading quest5START see the
        // change.
        QUESTSTATUS.Instance.quest5START = status;
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("HIT");
        Pause();
    }
}
