/*
 * Accepting quest 6 stores its start status, swaps the quest panel for the boss and objective, and
 * hides the heal trigger.
 */
using UnityEngine;

public class quest6 : MonoBehaviour
{
    public GameObject quest;
    public GameObject BOSS;
    public int status = 1;
    public GameObject objective;
    public GameObject triggerheal;
    public void comfirm()
    {
        QUESTSTATUS.Instance.quest6START = status;
        quest.SetActive(false);
        BOSS.SetActive(true);
        objective.SetActive(true);
        triggerheal.SetActive(false);
    }
}
