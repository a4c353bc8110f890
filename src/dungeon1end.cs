/*
 * Shows a combat panel on demand. On Confirm it hides the panel and records quest 5 as finished in
 * QUESTSTATUS, while Start keeps the earlier quest 5 value in q5status.
 */
using UnityEngine;

public class dungeon1end : MonoBehaviour
{
    public GameObject CombatPanel1;
    public GameObject objective;
    public int status;
    public int q5status;
    public GameObject questICON;

    void Start()
    {
        q5status = QUESTSTATUS.Instance.quest5FINISH;
    }
    public void Pause() //TRANSITION TO PAUSE PANEL
    {
        CombatPanel1.SetActive(true);
    }

    public void Confirm()
    {
        CombatPanel1.SetActive(false);
        status = 1;
        QUESTSTATUS.Instance.quest5FINISH = status;

    }



}
