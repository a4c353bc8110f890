/*
 * Quest trigger: a 2D collision opens the combat panel, and Confirm closes it and hides the
 * trigger object and quest icon. At start it copies GLOBALCONTROL's quest1 value into a field.
 */
using UnityEngine;

public class Triggerquest1 : MonoBehaviour
{
    public GameObject CombatPanel1;
    public GameObject CONFIRM;
    public GameObject trigger;
    public int quest1DBstatus;
    public GameObject objective;
    public int status;
    public GameObject questICON;

    void Start()
    {
        quest1DBstatus = GLOBALCONTROL.Instance.quest1;
    }

    public void Pause()
    {
        CombatPanel1.SetActive(true);
        
    }

    public void Confirm()
    {
        CombatPanel1.SetActive(false);
        trigger.SetActive(false);
        questICON.SetActive(false);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("HIT");
        Pause();
    }
}
